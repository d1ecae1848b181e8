using System.Linq;
using PixelEngine;
using UnityEngine;
using Xunit;

public class PopupTests
{
  class ContentState : PopupGameState
  {
    public int ContentPresses;
    public void SetContent(UIElement content) { Element = content; }

    public override void Update(float secondsElapsed)
    {
      if (PixGame.InputManager.WasPressed("ContinueOrBack"))
        ContentPresses++;
    }
  }

  static ContentState StartState(out UnityHost host)
  {
    Screen.SetResolution(800, 600, true);
    PixGame game = new PixGame(800, 600);
    game.SetScreenScale(1, 0, 0, 0, 1);
    host = Host.Start(game);
    ContentState state = new ContentState();
    state.SetContent(new TextBlock("content"));
    game.CurrentGameState = state;
    return state;
  }

  static string[] Texts()
  {
    return GUI.Drawn.Select(label => label.text).ToArray();
  }

  static void Press(UnityHost host, string buttonName)
  {
    Input.SetButton(buttonName, true);
    Host.Frame(host);
    // The button is lifted after the frame. The release is then seen in the next frame, and the
    // following Press counts as a fresh press.
    Input.SetButton(buttonName, false);
  }

  [Fact]
  public void ContinuePopupCoversTheContentAndItsButtonClosesIt()
  {
    UnityHost host;
    ContentState state = StartState(out host);
    state.ShowContinuePopup("Hello");
    Host.Frame(host);

    // Labels come in draw order: the content first, then the popup's text above its Continue
    // button.
    Assert.Equal(new[] { "content", "Hello", "Continue" }, Texts());
    Assert.True(GUI.Drawn[1].position.y < GUI.Drawn[2].position.y);
    // The first mesh is a backdrop over the whole 800x600 screen at alpha 191/255. The second
    // mesh, with 36 vertices, is drawn after it.
    Mesh background = Graphics.Drawn[0];
    Assert.Equal(new Vector3(0, 600, 0), background.vertices[0]);
    Assert.Equal(new Vector3(800, 0, 0), background.vertices[2]);
    Assert.Equal(191f / 255f, background.colors[0].a, 3);
    Assert.Equal(36, Graphics.Drawn[1].vertices.Length);
    Assert.Equal(1, state.PopupCount);

    // The press that closes the popup never reaches the content's Update; only the next press is
    // counted.
    Press(host, "ContinueOrBack");
    Assert.Equal(0, state.PopupCount);
    Assert.Equal(0, state.ContentPresses);
    Assert.Equal(new[] { "content" }, Texts());
    Press(host, "ContinueOrBack");
    Assert.Equal(1, state.ContentPresses);
  }

  [Fact]
  public void OnlyClosingInputsCloseAndStackedPopupsCloseNewestFirst()
  {
    UnityHost host;
    ContentState state = StartState(out host);
    state.ShowPopup("Choose", new DialogInput { Text = "Stay", ButtonName = "Stay" }, new DialogInput { Text = "Leave", ButtonName = "Leave", CloseOnInput = true });
    Host.Frame(host);
    // Stay is not marked CloseOnInput, so pressing it leaves the popup open.
    Press(host, "Stay");
    Assert.Equal(1, state.PopupCount);
    Rect leave = GUI.Drawn.Single(label => label.text == "Leave").position;
    // Label rectangles count y from the top, while Input.mousePosition counts from the bottom, so
    // y is flipped through Screen.height. The point chosen is one pixel inside Leave's top-left
    // corner.
    Input.mousePosition = new Vector3(leave.x + 1, Screen.height - leave.y - 1, 0);
    Press(host, "mouse 0");
    Assert.Equal(0, state.PopupCount);

    state.ShowContinuePopup("one");
    state.ShowContinuePopup("two");
    Host.Frame(host);
    Assert.Equal(new[] { "content", "one", "Continue", "two", "Continue" }, Texts());
    // One ContinueOrBack closes only the newest popup, "two".
    Press(host, "ContinueOrBack");
    Assert.Equal(new[] { "content", "one", "Continue" }, Texts());

    state.ShowContinuePopup("three");
    state.CloseAllPopups();
    Assert.Equal(0, state.PopupCount);
    // ClosePopup with no popup open leaves the count at 0.
    state.ClosePopup();
    Assert.Equal(0, state.PopupCount);
  }

  [Fact]
  public void NewContentKeepsTheOpenPopup()
  {
    UnityHost host;
    ContentState state = StartState(out host);
    state.ShowContinuePopup("still here");
    // Replacing Element while a popup is open keeps that popup over the new content.
    state.SetContent(new TextBlock("new content"));
    Host.Frame(host);
    Assert.Equal(1, state.PopupCount);
    Assert.Equal(new[] { "new content", "still here", "Continue" }, Texts());
  }
}
