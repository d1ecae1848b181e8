/*
 * Center keeps the measured height; Stretch fills the area's full height.
 */
namespace PixelEngine
{
  public enum EVerticalAlignment
  {
    Center,
    Stretch
  }
}
