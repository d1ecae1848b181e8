namespace PixelEngine
{
  /// <summary>
  /// Shapes a value that runs from 0 to 1.
  /// </summary>
  public static class Easing
  {
    #region Static Interface
    /// <summary>
    /// Linear easing leaves the value as it is, whatever the easing type.
    /// </summary>
    public static float Ease(float value, EasingFunction function, EasingType type)
    {
      return value;
    }

    /// <summary>
    /// Rises from 0 to 1 over the first half and falls back to 0 over the second.
    /// </summary>
    public static float RampUpDown(float value)
    {
      return value < 0.5f ? value * 2f : (1f - value) * 2f;
    }
    #endregion // Static Interface
  }
}
