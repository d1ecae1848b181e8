using Microsoft.Xna.Framework;

namespace PixelEngine
{
  /// <summary>
  /// A part of the user interface: its parent lays it out into a rectangle in screen pixels, it
  /// draws itself there, and it handles input while it is the active input element.
  /// </summary>
  public class UIElement
  {
    #region Properties
    public EHorizontalAlignment HorizontalAlignment { get; set; }
    public EVerticalAlignment VerticalAlignment { get; set; }

    /// <summary>
    /// Kept free on the left and right when the element is stretched.
    /// </summary>
    public float HorizontalPadding { get; set; }
    public Rectangle Bounds { get; protected set; }

    protected static UnityHost Host
    {
      get { return PixGame.Instance.gameHost; }
    }
    #endregion // Properties

    #region Public Interface
    /// <summary>
    /// The size the element takes when it is not stretched.
    /// </summary>
    public virtual Vector2 Measure()
    {
      return Vector2.Zero;
    }

    /// <summary>
    /// Stretch fills the area less the padding; otherwise the element takes its own size, centred.
    /// </summary>
    public virtual void Layout(Rectangle area)
    {
      Vector2 size = Measure();
      int width = HorizontalAlignment == EHorizontalAlignment.Stretch ? area.Width - (int)(2 * HorizontalPadding) : (int)size.X;
      int height = VerticalAlignment == EVerticalAlignment.Stretch ? area.Height : (int)size.Y;
      Bounds = new Rectangle(area.X + (area.Width - width) / 2, area.Y + (area.Height - height) / 2, width, height);
    }

    public virtual void Draw()
    {
    }

    public virtual void HandleInput()
    {
    }
    #endregion // Public Interface
  }
}
