/*
 * Selects the curve for Easing.Ease; Linear leaves the value unchanged.
 */
namespace PixelEngine
{
  public enum EasingFunction
  {
    Linear
  }
}
