namespace PixelEngine
{
  /// <summary>
  /// A scene that the game draws in its 3D pass.
  /// </summary>
  public class Pix3DScene : PixScene
  {
  }
}
