/*
 * A UI game state whose root, once Start runs, is a dock holding the main element and any popups.
 * Showing a popup puts it in a full-size wrapper painted with the popup background color. That
 * wrapper is added to the dock, the popup becomes the active input element, and the wrapper is
 * pushed on a stack. ClosePopup undoes the newest popup first. Popups must close through it so
 * that the input element stack and the dock stay matched.
 */
using Microsoft.Xna.Framework.Graphics;
using UnityEngine;

namespace PixelEngine
{
  public class PopupGameState : UIGameState
  {
    #region Fields
    /// <summary>
    /// Stretched to fill the dock; holds whatever Element is set to.
    /// </summary>
    private UIElementWrapper elementWrapper;
    private Dock dock;
    private PixImage popupNinePatch;
    #endregion // Fields

    #region Properties
    public PixColor PopupBackgroundColor { get; set; }
    public PixColor PopupTextColor { get; set; }
    public float PopupHorizontalPadding { get; set; }
    public float PopupVerticalPadding { get; set; }

    public int PopupCount
    {
      get { return popups.Count; }
    }

    public override UIElement Element
    {
      get { return elementWrapper.Child; }
      protected set
      {
        elementWrapper.Child = value;
        // Flags the interface so the replaced content is laid out again.
        PixGame.Instance.UserInterface.NeedLayoutUpdate = true;
      }
    }
    #endregion // Properties

    #region Public Interface
    public static PixColor DefaultPopupBackgroundColor = new PixColor(0.0f, 0.0f, 0.0f, 0.75f);
    /// <summary>
    /// Captured at type initialization, so a later reassignment of PixUI.DefaultUnpressedNinePatch
    /// does not change it.
    /// </summary>
    public static PixImage DefaultPopupNinePatch = PixUI.DefaultUnpressedNinePatch;

    public PopupGameState() : this(DefaultPopupNinePatch) { }
    public PopupGameState(PixImage popupNinePatch)
    {
      this.popupNinePatch = popupNinePatch;
      // Each padding uses half the nine-patch width or height plus five scaled pixels; e.g. a width
      // of 12 with PixelScale 2 gives 6 + 10 = 16.
      PopupHorizontalPadding = popupNinePatch.Width / 2 + PixGame.PixelScale * 5;
      PopupVerticalPadding = popupNinePatch.Height / 2 + PixGame.PixelScale * 5;
      PopupBackgroundColor = DefaultPopupBackgroundColor;
      PopupTextColor = PixColor.White;

      dock = new Dock();
      elementWrapper = new UIElementWrapper{ HorizontalAlignment = EHorizontalAlignment.Stretch, VerticalAlignment = EVerticalAlignment.Stretch };
      dock.Children.Add(elementWrapper);
    }

    public override void Start()
    {
      base.Start();
      // Popups added to the dock show only once this makes the dock the UI root.
      PixGame.Instance.UserInterface.RootUIElement = dock;
    }

    public void ShowContinuePopup(string text)
    {
      // One Continue button tied to the ContinueOrBack input; CloseOnInput lets that input close
      // the dialog.
      ShowPopup(text, new DialogInput { Text = "Continue", ButtonName = "ContinueOrBack", CloseOnInput = true });
    }

    public void ShowPopup(string text, params DialogInput[] inputs)
    {
      ShowPopup(new TextBlock(text) { TextColor = PopupTextColor }, inputs);
    }

    public void ShowPopup(UIElement element, params DialogInput[] inputs)
    {
      // The dialog's contents reuse the popup paddings, and its close action removes the newest
      // popup.
      var popup = new InputDialog(popupNinePatch, element, inputs) { ContentsHorizontalPadding = PopupHorizontalPadding, ContentsVerticalPadding = PopupVerticalPadding };
      popup.CloseAction = ClosePopup;
      ShowPopup(popup);
    }

    public void ShowPopup(UIElement popup)
    {
      // Only an InputDialog without a close action gets ClosePopup; other elements close only when
      // ClosePopup or CloseAllPopups is called.
      if (popup is InputDialog)
        if ((popup as InputDialog).CloseAction == null)
          (popup as InputDialog).CloseAction = ClosePopup;
      // The wrapper stretches over the dock with the background color, black at 75% alpha by
      // default, behind the popup.
      var popupWrapper = new UIElementWrapper { BackgroundColor = PopupBackgroundColor };
      popupWrapper.HorizontalAlignment = EHorizontalAlignment.Stretch;
      popupWrapper.VerticalAlignment = EVerticalAlignment.Stretch;
      popup.HorizontalPadding = PopupHorizontalPadding;
      popupWrapper.Child = popup;
      dock.Children.Add(popupWrapper);

      // Pushed here and popped in ClosePopup; the two must stay paired.
      PixGame.Instance.UserInterface.PushActiveInputElement(popup);
      PixGame.Instance.UserInterface.NeedLayoutUpdate = true;

      // The wrapper is stacked rather than the dialog, because the wrapper is what ClosePopup
      // removes from the dock.
      popups.Push(popupWrapper);
    }

    public void CloseAllPopups()
    {
      // Ends because each ClosePopup call pops one entry.
      while (popups.Count > 0)
        ClosePopup();
    }

    public void ClosePopup()
    {
      if (popups.Count > 0)
      {
        // Pressed input is cleared before input returns to the previous active element.
        PixGame.InputManager.ClearPressed();
        PixGame.Instance.UserInterface.PopActiveInputElement();
        dock.Children.Remove(popups.Pop());
      }
    }
    #endregion // Public Interface

    #region Private Interface
    /// <summary>
    /// Holds popup wrappers with the newest on top; PopupCount reports its size.
    /// </summary>
    System.Collections.Generic.Stack<UIElement> popups = new System.Collections.Generic.Stack<UIElement>();
    #endregion // Private Interface
  }
}
