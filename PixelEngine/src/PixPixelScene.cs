namespace PixelEngine
{
  /// <summary>
  /// A scene of images that the game draws in its opaque image pass.
  /// </summary>
  public class PixPixelScene : PixScene
  {
  }
}
