using System;
using Microsoft.Xna.Framework;

namespace PixelEngine
{
  /// <summary>
  /// Contents in a nine-patch frame with the texts of its inputs under them. While it is the
  /// active input element, an input that closes is chosen by its named button or by a click or tap
  /// on its text.
  /// </summary>
  public class InputDialog : UIElement
  {
    #region Fields
    private PixImage ninePatch;
    private DialogInput[] inputs;

    /// <summary>
    /// The contents, then one text for each input.
    /// </summary>
    private UIElement[] parts;
    #endregion // Fields

    #region Properties
    public float ContentsHorizontalPadding { get; set; }
    public float ContentsVerticalPadding { get; set; }
    public Action CloseAction { get; set; }
    #endregion // Properties

    #region Public Interface
    public InputDialog(PixImage ninePatch, UIElement content, DialogInput[] inputs)
    {
      this.ninePatch = ninePatch;
      this.inputs = inputs;
      parts = new UIElement[inputs.Length + 1];
      parts[0] = content;
      for (int i = 0; i < inputs.Length; i++)
        parts[i + 1] = new TextBlock(inputs[i].Text);
    }

    public override Vector2 Measure()
    {
      Vector2 size = Vector2.Zero;
      foreach (UIElement part in parts)
      {
        Vector2 partSize = part.Measure();
        size.X = Math.Max(size.X, partSize.X);
        size.Y += partSize.Y;
      }
      return size + new Vector2(ContentsHorizontalPadding, ContentsVerticalPadding) * 2;
    }

    public override void Layout(Rectangle area)
    {
      base.Layout(area);
      int y = Bounds.Y + (int)ContentsVerticalPadding;
      foreach (UIElement part in parts)
      {
        int height = (int)part.Measure().Y;
        part.Layout(new Rectangle(Bounds.X + (int)ContentsHorizontalPadding, y, Bounds.Width - (int)(2 * ContentsHorizontalPadding), height));
        y += height;
      }
    }

    public override void Draw()
    {
      DrawNinePatch();
      foreach (UIElement part in parts)
        part.Draw();
    }

    public override void HandleInput()
    {
      for (int i = 0; i < inputs.Length; i++)
      {
        if (inputs[i].CloseOnInput && (PixGame.InputManager.WasPressed(inputs[i].ButtonName) || PixGame.InputManager.WasPointerPressed(parts[i + 1].Bounds)))
        {
          CloseAction();
          return;
        }
      }
    }
    #endregion // Public Interface

    #region Private Interface
    /// <summary>
    /// Corners a third of the image wide and high keep their size, scaled by PixelScale; the edges
    /// and centre stretch.
    /// </summary>
    private void DrawNinePatch()
    {
      int cornerWidth = ninePatch.Width / 3;
      int cornerHeight = ninePatch.Height / 3;
      int[] sourceX = { 0, cornerWidth, ninePatch.Width - cornerWidth, ninePatch.Width };
      int[] sourceY = { 0, cornerHeight, ninePatch.Height - cornerHeight, ninePatch.Height };
      float[] x = { Bounds.Left, Bounds.Left + cornerWidth * PixGame.PixelScale, Bounds.Right - cornerWidth * PixGame.PixelScale, Bounds.Right };
      float[] y = { Bounds.Top, Bounds.Top + cornerHeight * PixGame.PixelScale, Bounds.Bottom - cornerHeight * PixGame.PixelScale, Bounds.Bottom };
      for (int i = 0; i < 3; i++)
      {
        for (int j = 0; j < 3; j++)
        {
          Rectangle source = new Rectangle(sourceX[i], sourceY[j], sourceX[i + 1] - sourceX[i], sourceY[j + 1] - sourceY[j]);
          Host.DrawImage(ninePatch, source, x[i], y[j], x[i + 1] - x[i], y[j + 1] - y[j], PixColor.White);
        }
      }
    }
    #endregion // Private Interface
  }
}
