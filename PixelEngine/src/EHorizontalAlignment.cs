/*
 * Center keeps the measured width; Stretch fills the area width less padding.
 */
namespace PixelEngine
{
  public enum EHorizontalAlignment
  {
    Center,
    Stretch
  }
}
