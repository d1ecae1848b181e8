using System;

namespace PixelEngine
{
  /// <summary>
  /// A colour with byte channels from 0 to 255; the float constructors take 0 to 1 and scale it.
  /// </summary>
  public struct PixColor
  {
    #region Properties
    public byte R { get; set; }
    public byte G { get; set; }
    public byte B { get; set; }
    public byte A { get; set; }

    public static PixColor White
    {
      get { return new PixColor(1f, 1f, 1f); }
    }

    public static PixColor Transparent
    {
      get { return new PixColor(0f, 0f, 0f, 0f); }
    }
    #endregion // Properties

    #region Public Interface
    public PixColor(float r, float g, float b)
        : this(r, g, b, 1f)
    {
    }

    public PixColor(float r, float g, float b, float a)
        : this()
    {
      R = ToByte(r);
      G = ToByte(g);
      B = ToByte(b);
      A = ToByte(a);
    }

    public static PixColor Lerp(PixColor value1, PixColor value2, float amount)
    {
      return new PixColor
      {
        R = (byte)PixUtil.Lerp(value1.R, value2.R, amount),
        G = (byte)PixUtil.Lerp(value1.G, value2.G, amount),
        B = (byte)PixUtil.Lerp(value1.B, value2.B, amount),
        A = (byte)PixUtil.Lerp(value1.A, value2.A, amount)
      };
    }
    #endregion // Public Interface

    #region Private Interface
    /// <summary>
    /// Clamps to 0..1 and rounds to the nearest of the 256 steps.
    /// </summary>
    private static byte ToByte(float value)
    {
      return (byte)Math.Round(PixUtil.Saturate(value) * 255f);
    }
    #endregion // Private Interface
  }
}
