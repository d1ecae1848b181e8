using System.Collections.Generic;
using Microsoft.Xna.Framework;

namespace PixelEngine
{
  /// <summary>
  /// The game's user interface: a root element laid out over the screen, and a stack of elements
  /// whose top one gets the input.
  /// </summary>
  public class UserInterface
  {
    #region Fields
    private UIElement rootUIElement;
    private Stack<UIElement> activeInputElements = new Stack<UIElement>();
    #endregion // Fields

    #region Properties
    public UIElement RootUIElement
    {
      get { return rootUIElement; }
      set
      {
        rootUIElement = value;
        NeedLayoutUpdate = true;
      }
    }

    /// <summary>
    /// When set, the next Update lays the root out over the screen.
    /// </summary>
    public bool NeedLayoutUpdate { get; set; }
    #endregion // Properties

    #region Public Interface
    public void PushActiveInputElement(UIElement element)
    {
      activeInputElements.Push(element);
    }

    public void PopActiveInputElement()
    {
      activeInputElements.Pop();
    }

    public void Update(float secondsElapsed)
    {
      if (NeedLayoutUpdate && rootUIElement != null)
      {
        NeedLayoutUpdate = false;
        rootUIElement.Layout(new Rectangle(0, 0, PixGame.Instance.ScreenWidth, PixGame.Instance.ScreenHeight));
      }
      if (activeInputElements.Count > 0)
        activeInputElements.Peek().HandleInput();
    }

    public void Draw()
    {
      if (rootUIElement != null)
        rootUIElement.Draw();
    }
    #endregion // Public Interface
  }
}
