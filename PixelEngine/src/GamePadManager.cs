/*
 * Tracks a gamepad through Unity's Input class, with XNA's Buttons enum as the key. Update moves
 * each of the six axis readings (D-pad, left stick, both triggers) into its previous-frame field
 * and then reads a new value. WasPressed, WasReleased and IsDown answer directional and trigger
 * buttons from those fields. Other buttons go to Unity's named buttons through ButtonName. Every
 * answer reflects only the most recent Update call.
 */
#region using Microsoft.Xna.Framework / UnityEngine

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Input;
using UnityEngine;

#endregion

namespace PixelEngine {
  public class GamePadManager {
    #region Private Members
    /// <summary>
    /// Each axis has a current and a previous-frame reading, and only Update writes them. Because
    /// both start at zero, the first Update that reads a nonzero value counts as a press.
    /// </summary>
    private float dPadHorizontalValue = 0f;
    private float dPadVerticalValue = 0f;
    private float lastDPadHorizontalValue = 0f;
    private float lastDPadVerticalValue = 0f;

    private float leftThumbstickHorizontalValue = 0f;
    private float leftThumbstickVerticalValue = 0f;
    private float lastLeftThumbstickHorizontalValue = 0f;
    private float lastLeftThumbstickVerticalValue = 0f;

    private float leftTriggerValue = 0f;
    private float lastLeftTriggerValue = 0f;

    private float rightTriggerValue = 0f;
    private float lastRightTriggerValue = 0f;
    #endregion
    #region Constructors
    public GamePadManager() {

    }
    #endregion
    #region Public Methods
    /// <summary>
    /// Maps the four face buttons plus Start and Back to Unity input names, e.g. Buttons.Start
    /// gives "Button Start". Any other value leaves name null. The default branches of all three
    /// queries rely on this mapping.
    /// </summary>
    public string ButtonName(Buttons button) {
      string name = null;
      
      switch (button) {
      case Buttons.A:
        name = "Button A";
        break;
      case Buttons.B:
        name = "Button B";
        break;
      case Buttons.X:
        name = "Button X";
        break;
      case Buttons.Y:
        name = "Button Y";
        break;
      
      case Buttons.Start:
        name = "Button Start";
        break;
      
      case Buttons.Back:
        name = "Button Back";
        break;
      }
      
      return name;
    }

    /// <summary>
    /// D-pad, stick and trigger directions are axes, so a press counts only when the axis was
    /// exactly zero last frame and is nonzero now.
    /// </summary>
    public bool WasPressed(Buttons button) {
      bool pressed = false;
      
      //  trigger or axis
      switch (button) {
      case Buttons.DPadUp:
        // The values come straight from Input.GetAxis with no dead zone here, so the test for zero
        // is exact. With last 0 and now 1 this is true; with last 0.02 and now 1 it is false, and
        // no press fires until the axis returns to exactly zero.
        pressed = lastDPadVerticalValue == 0 && dPadVerticalValue > 0;
        break;
      
      case Buttons.DPadDown:
        pressed = lastDPadVerticalValue == 0 && dPadVerticalValue < 0;
        break;
      
      case Buttons.DPadLeft:
        pressed = lastDPadHorizontalValue == 0 && dPadHorizontalValue < 0;
        break;
      
      case Buttons.DPadRight:
        pressed = lastDPadHorizontalValue == 0 && dPadHorizontalValue > 0;
        break;
      
      // Up and down share one axis and are told apart only by sign, so they can never both be
      // pressed in the same frame.
      case Buttons.LeftThumbstickUp:
        pressed = lastLeftThumbstickVerticalValue == 0f && leftThumbstickVerticalValue > 0f;
        break;
      
      case Buttons.LeftThumbstickDown:
        pressed = lastLeftThumbstickVerticalValue == 0f && leftThumbstickVerticalValue < 0f;
        break;
      
      case Buttons.LeftThumbstickLeft:
        pressed = lastLeftThumbstickHorizontalValue == 0f && leftThumbstickHorizontalValue < 0f;
        break;
      
      case Buttons.LeftThumbstickRight:
        pressed = lastLeftThumbstickHorizontalValue == 0f && leftThumbstickHorizontalValue > 0f;
        break;
      
      // A trigger press is any positive reading after an exact zero; a negative reading never
      // counts.
      case Buttons.LeftTrigger:
        pressed = lastLeftTriggerValue == 0f && leftTriggerValue > 0f;
        break;
      
      case Buttons.RightTrigger:
        pressed = lastRightTriggerValue == 0f && rightTriggerValue > 0f;
        break;

      default:
        // Other buttons go to Unity's named input; ButtonName returns null for names it does not
        // list.
        pressed = Input.GetButtonDown(ButtonName(button));
        break;
      }
      
      return pressed;
    }

    /// <summary>
    /// Release is the axis leaving the given direction to exactly zero; going straight from one
    /// side to the other is not a release.
    /// </summary>
    public bool WasReleased(Buttons button) {
      bool released = false;
      
      //  trigger or axis
      switch (button) {
      // Each case mirrors the WasPressed case for the same direction, with the two readings
      // swapped. For example, a vertical stick going 0.7 then 0 releases LeftThumbstickUp.
      case Buttons.LeftThumbstickUp:
        released = lastLeftThumbstickVerticalValue > 0f && leftThumbstickVerticalValue == 0f;
        break;
      
      case Buttons.LeftThumbstickDown:
        released = lastLeftThumbstickVerticalValue < 0f && leftThumbstickVerticalValue == 0f;
        break;
      
      case Buttons.LeftThumbstickLeft:
        released = lastLeftThumbstickHorizontalValue < 0f && leftThumbstickHorizontalValue == 0f;
        break;
      
      case Buttons.LeftThumbstickRight:
        released = lastLeftThumbstickHorizontalValue > 0f && leftThumbstickHorizontalValue == 0f;
        break;
      
      case Buttons.DPadUp:
        released = lastDPadVerticalValue > 0f && dPadVerticalValue == 0f;
        break;
      
      case Buttons.DPadDown:
        released = lastDPadVerticalValue < 0f && dPadVerticalValue == 0f;
        break;
      
      case Buttons.DPadLeft:
        released = lastDPadHorizontalValue < 0f && dPadHorizontalValue == 0f;
        break;
      
      case Buttons.DPadRight:
        released = lastDPadHorizontalValue > 0f && dPadHorizontalValue == 0f;
        break;
      
      // A trigger going 0.4 then 0.1 is neither pressed nor released, because both edge tests need
      // an exact zero on one side.
      case Buttons.LeftTrigger:
        released = lastLeftTriggerValue > 0f && leftTriggerValue == 0f;
        break;
      
      case Buttons.RightTrigger:
        released = lastRightTriggerValue > 0f && rightTriggerValue == 0f;
        break;
      
      // Buttons not mapped by ButtonName pass null here, as in WasPressed.
      default:
        released = Input.GetButtonUp(ButtonName(button));
        break;
      }
      
      return released;
    }
    
    /// <summary>
    /// A level check on the current reading only, so any nonzero value in the direction counts as
    /// down. For example, a stick vertical of 0.2 makes LeftThumbstickUp down but not
    /// LeftThumbstickDown. No previous-frame value is involved.
    /// </summary>
    public bool IsDown(Buttons button) {
      bool pressed = false;
      
      //  trigger or axis
      switch (button) {
      case Buttons.LeftThumbstickUp:
        pressed = leftThumbstickVerticalValue > 0f;
        break;
      
      case Buttons.LeftThumbstickDown:
        pressed = leftThumbstickVerticalValue < 0f;
        break;
      
      case Buttons.LeftThumbstickLeft:
        pressed = leftThumbstickHorizontalValue < 0f;
        break;
      
      case Buttons.LeftThumbstickRight:
        pressed = leftThumbstickHorizontalValue > 0f;
        break;
      
      case Buttons.DPadUp:
        pressed = dPadVerticalValue > 0f;
        break;
      
      case Buttons.DPadDown:
        pressed = dPadVerticalValue < 0f;
        break;
      
      case Buttons.DPadLeft:
        pressed = dPadHorizontalValue < 0f;
        break;
      
      case Buttons.DPadRight:
        pressed = dPadHorizontalValue > 0;
        break;
      
      case Buttons.LeftTrigger:
        pressed = leftTriggerValue > 0f;
        break;
      
      case Buttons.RightTrigger:
        pressed = rightTriggerValue > 0f;
        break;
      
      // Face and menu buttons use Input.GetButton, which reports the held state directly from
      // Unity.
      default:
        pressed = Input.GetButton(ButtonName(button));
        break;
      }
      
      return pressed;
    }

    /// <summary>
    /// Must run once per frame before the queries; the previous values are stored before new reads
    /// so the press and release edges compare consecutive frames.
    /// </summary>
    public void Update(float secondsElapsed) {
      // Each previous value is copied just before its own axis is read. Reversing any pair would
      // make previous equal current, so that axis would never report an edge.
      lastDPadHorizontalValue = dPadHorizontalValue;
      lastDPadVerticalValue = dPadVerticalValue;

      // These axis names must exist in Unity's input settings.
      dPadHorizontalValue = Input.GetAxis("Axis DPad Horizontal");
      dPadVerticalValue = Input.GetAxis("Axis DPad Vertical");

      // Stick readings follow the same copy-then-read order as the D-pad.
      lastLeftThumbstickHorizontalValue = leftThumbstickHorizontalValue;
      lastLeftThumbstickVerticalValue = leftThumbstickVerticalValue;

      leftThumbstickHorizontalValue = Input.GetAxis("Axis Stick Horizontal");
      leftThumbstickVerticalValue = Input.GetAxis("Axis Stick Vertical");

      // Each trigger is read as its own axis rather than sharing one, so the two triggers are
      // tracked independently.
      lastLeftTriggerValue = leftTriggerValue;
      leftTriggerValue = Input.GetAxis("Axis Trigger Left");

      lastRightTriggerValue = rightTriggerValue;
      rightTriggerValue = Input.GetAxis("Axis Trigger Right");
   
    }

    public void Reset() {
    }
    #endregion
  }
}
