/*
 * Lays its child out in the wrapper's own bounds rather than the outer area, and paints the
 * background by stretching a one-pixel white image tinted with the colour.
 */
using Microsoft.Xna.Framework;

namespace PixelEngine
{
  /// <summary>
  /// Holds one child over a background colour that fills the wrapper's whole area.
  /// </summary>
  public class UIElementWrapper : UIElement
  {
    #region Fields
    private static PixImage pixel = PixImageGen.CreateSinglePixelImage(PixColor.White);
    #endregion // Fields

    #region Properties
    public UIElement Child { get; set; }
    public PixColor BackgroundColor { get; set; }
    #endregion // Properties

    #region Public Interface
    public override Vector2 Measure()
    {
      return Child != null ? Child.Measure() : Vector2.Zero;
    }

    public override void Layout(Rectangle area)
    {
      base.Layout(area);
      if (Child != null)
        Child.Layout(Bounds);
    }

    public override void Draw()
    {
      // A fully transparent background, as a default PixColor is, skips the draw and so adds no
      // quad to the host's batch.
      if (BackgroundColor.A > 0)
        Host.DrawImage(pixel, new Rectangle(0, 0, 1, 1), Bounds.X, Bounds.Y, Bounds.Width, Bounds.Height, BackgroundColor);
      if (Child != null)
        Child.Draw();
    }
    #endregion // Public Interface
  }
}
