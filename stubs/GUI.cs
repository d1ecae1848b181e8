// Stand-in for Unity's immediate-mode GUI (UnityEngine), which cannot run here: it draws no text
// but keeps the labels a frame was given, and measures text as a fixed-width font half as wide
// as it is high.
using System.Collections.Generic;

namespace UnityEngine
{
  public static class GUI
  {
    public static readonly List<(Rect position, string text, Color color)> Drawn = new List<(Rect, string, Color)>();

    public static void Label(Rect position, string text, GUIStyle style)
    {
      Drawn.Add((position, text, style.normal.textColor));
    }
  }

  public class GUIStyleState
  {
    public Color textColor;
  }

  public class GUIStyle
  {
    public int fontSize;
    public GUIStyleState normal = new GUIStyleState();

    public Vector2 CalcSize(GUIContent content)
    {
      return new Vector2(content.text.Length * fontSize / 2f, fontSize);
    }
  }

  public class GUIContent
  {
    public string text;
    public GUIContent(string text) { this.text = text; }
  }

  public enum EventType { Repaint }

  public class Event
  {
    public static Event current = new Event();
    public EventType type = EventType.Repaint;
  }
}
