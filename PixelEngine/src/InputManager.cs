using Microsoft.Xna.Framework;
using UnityEngine;

namespace PixelEngine
{
  /// <summary>
  /// Tells what was pressed this frame: Unity's named buttons and the pointer (mouse or tap).
  /// </summary>
  public class InputManager
  {
    #region Fields
    private bool cleared;
    #endregion // Fields

    #region Public Interface
    /// <summary>
    /// Starts a frame; presses cleared in the last frame count again.
    /// </summary>
    public void Update()
    {
      cleared = false;
    }

    /// <summary>
    /// Nothing counts as pressed again until the next frame.
    /// </summary>
    public void ClearPressed()
    {
      cleared = true;
    }

    public bool WasPressed(string buttonName)
    {
      return !cleared && buttonName != null && Input.GetButtonDown(buttonName);
    }

    /// <summary>
    /// Whether the pointer was pressed inside the area, in screen pixels from the top left.
    /// </summary>
    public bool WasPointerPressed(Rectangle area)
    {
      // Unity's mouse position counts from the bottom left.
      return !cleared && Input.GetMouseButtonDown(0) && area.Contains((int)Input.mousePosition.x, Screen.height - (int)Input.mousePosition.y);
    }
    #endregion // Public Interface
  }
}
