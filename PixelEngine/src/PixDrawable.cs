using System;
using Microsoft.Xna.Framework;

namespace PixelEngine
{
  /// <summary>
  /// An object that draws a part of an image. Drawables order by Depth, the deepest drawn first.
  /// </summary>
  public class PixDrawable : PixObject, IComparable
  {
    #region Properties
    public PixImage Image { get; set; }
    public float X { get; set; }
    public float Y { get; set; }
    public float Depth { get; set; }

    /// <summary>
    /// The part of the image to draw; when unset, the whole image.
    /// </summary>
    public Rectangle SrcRectangle { get; set; }
    public PixColor Color { get; set; }

    /// <summary>
    /// Places the object in screen pixels instead of game pixels scaled by PixelScale.
    /// </summary>
    public bool DrawAbsolute { get; set; }
    #endregion // Properties

    #region Public Interface
    public PixDrawable()
    {
      Color = PixColor.White;
    }

    public virtual void Draw()
    {
      Rectangle source = SrcRectangle.IsEmpty ? new Rectangle(0, 0, Image.Width, Image.Height) : SrcRectangle;
      float scale = DrawAbsolute ? 1f : PixGame.PixelScale;
      PixGame.Instance.gameHost.DrawImage(Image, source, X * scale, Y * scale, source.Width * scale, source.Height * scale, Color);
    }

    public int CompareTo(object obj)
    {
      return Depth.CompareTo(((PixDrawable)obj).Depth);
    }
    #endregion // Public Interface
  }
}
