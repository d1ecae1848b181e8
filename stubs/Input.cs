// Stand-in for Unity's Input (UnityEngine), which cannot run here. It answers only from what the
// host's part feeds it: axes, named buttons (mouse button N is named "mouse N") and the mouse
// position; NextFrame ends a frame, after which nothing counts as pressed or released.
using System.Collections.Generic;

namespace UnityEngine
{
  public static class Input
  {
    public static Vector3 mousePosition;
    private static Dictionary<string, float> axes = new Dictionary<string, float>();
    private static HashSet<string> held = new HashSet<string>();
    private static HashSet<string> pressed = new HashSet<string>();
    private static HashSet<string> released = new HashSet<string>();

    public static void SetAxis(string axisName, float value)
    {
      axes[axisName] = value;
    }

    public static void SetButton(string buttonName, bool down)
    {
      if (down && held.Add(buttonName))
        pressed.Add(buttonName);
      if (!down && held.Remove(buttonName))
        released.Add(buttonName);
    }

    public static void NextFrame()
    {
      pressed.Clear();
      released.Clear();
    }

    public static float GetAxis(string axisName)
    {
      float value;
      axes.TryGetValue(axisName, out value);
      return value;
    }

    public static bool GetButton(string buttonName) { return held.Contains(buttonName); }
    public static bool GetButtonDown(string buttonName) { return pressed.Contains(buttonName); }
    public static bool GetButtonUp(string buttonName) { return released.Contains(buttonName); }
    public static bool GetMouseButtonDown(int button) { return GetButtonDown("mouse " + button); }
  }
}
