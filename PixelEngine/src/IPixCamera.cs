using Microsoft.Xna.Framework;

namespace PixelEngine
{
  /// <summary>
  /// The camera of a 3D game, which the game hands in.
  /// </summary>
  public interface IPixCamera
  {
    void Update(float secondsElapsed);
    Matrix GetViewMatrix();
    Matrix GetProjectionMatrix();
  }
}
