namespace PixelEngine
{
  /// <summary>
  /// Runs each frame with the seconds since the last frame.
  /// </summary>
  public delegate void UpdateAction(float secondsElapsed);
}
