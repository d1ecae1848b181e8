namespace PixelEngine
{
  /// <summary>
  /// A game state shown through a UI element, which becomes the UI's root when the state starts.
  /// </summary>
  public class UIGameState : GameState
  {
    #region Fields
    private UIElement element;
    #endregion // Fields

    #region Properties
    public virtual UIElement Element
    {
      get { return element; }
      protected set { element = value; }
    }
    #endregion // Properties

    #region Public Interface
    public override void Start()
    {
      base.Start();
      PixGame.Instance.UserInterface.RootUIElement = Element;
    }
    #endregion // Public Interface
  }
}
