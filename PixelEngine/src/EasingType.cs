/*
 * Passed to Easing.Ease with the function; Ease returns the value unchanged.
 */
namespace PixelEngine
{
  public enum EasingType
  {
    None
  }
}
