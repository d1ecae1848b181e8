using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace PixelEngine
{
  /// <summary>
  /// Lays every child over its whole area and draws them in order, so the last is on top.
  /// </summary>
  public class Dock : UIElement
  {
    #region Properties
    public List<UIElement> Children { get; private set; }
    #endregion // Properties

    #region Public Interface
    public Dock()
    {
      Children = new List<UIElement>();
    }

    public override void Layout(Rectangle area)
    {
      Bounds = area;
      foreach (UIElement child in Children)
        child.Layout(area);
    }

    public override void Draw()
    {
      foreach (UIElement child in Children)
        child.Draw();
    }
    #endregion // Public Interface
  }
}
