/*
 * Measures and draws its string through the game's host at one combined scale, so layout and
 * drawing agree on its size.
 */
using Microsoft.Xna.Framework;

namespace PixelEngine
{
  /// <summary>
  /// A line of text, scaled by PixelScale and the font scale.
  /// </summary>
  public class TextBlock : UIElement
  {
    #region Properties
    public string Text { get; set; }
    public PixColor TextColor { get; set; }

    /// <summary>
    /// With PixelScale 2 and FontScale 1.5 this is 3, which the host turns into a 48-point font.
    /// </summary>
    private static float Scale
    {
      get { return PixGame.PixelScale * PixGame.FontScale; }
    }
    #endregion // Properties

    #region Public Interface
    public TextBlock(string text)
    {
      Text = text;
      TextColor = PixColor.White;
    }

    public override Vector2 Measure()
    {
      return Host.MeasureText(Text, Scale);
    }

    public override void Draw()
    {
      Host.DrawText(Text, Bounds.X, Bounds.Y, Scale, TextColor);
    }
    #endregion // Public Interface
  }
}
