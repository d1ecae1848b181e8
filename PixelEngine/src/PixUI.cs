namespace PixelEngine
{
  /// <summary>
  /// Shared images of the user interface.
  /// </summary>
  public static class PixUI
  {
    #region Fields
    /// <summary>
    /// A blank placeholder frame: a light outline around a dark fill.
    /// </summary>
    public static PixImage DefaultUnpressedNinePatch = PixImageGen.CreateRectangleImage(12, 12, PixColor.White, new PixColor(0.2f, 0.2f, 0.2f));
    #endregion // Fields
  }
}
