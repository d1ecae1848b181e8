using System.Collections.Generic;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using PixelEngine;
using Xunit;
using Unity = UnityEngine;

public class GameTests
{
  /// <summary>
  /// Counts its updates and gives a fixed view, from (0, 5, 20) looking at the origin, with a
  /// 45-degree, 2:1 perspective from 1 to 100. The 2:1 ratio matches the 200x100 test screen.
  /// </summary>
  class TestCamera : IPixCamera
  {
    public int Updates;
    public void Update(float secondsElapsed) { Updates++; }
    public Matrix GetViewMatrix() { return Matrix.CreateLookAt(new Vector3(0, 5, 20), Vector3.Zero, Vector3.Up); }
    public Matrix GetProjectionMatrix() { return Matrix.CreatePerspectiveFieldOfView(MathHelper.PiOver4, 2f, 1f, 100f); }
  }

  class CountingObject : PixObject
  {
    public int Updates;
    public override void Update(float secondsElapsed) { Updates++; }
  }

  class CountingSequence : ScriptedSequence
  {
    public int Updates;
    public override void Update(float secondsElapsed) { Updates++; base.Update(secondsElapsed); }
  }

  /// <summary>
  /// Logs each draw pass together with what the last GL.Clear did at that moment. The 3D pass
  /// expects a colour clear before it, and the 2D pass expects a clear of depth alone.
  /// </summary>
  class OrderGame : TestGame3D
  {
    public List<string> Log = new List<string>();
    public override void Draw3D() { Log.Add("3D, screen cleared: " + Unity.GL.LastClear.color); base.Draw3D(); }
    public override void DrawImages() { Log.Add("images"); base.DrawImages(); }
    public override void Draw2D() { Log.Add("2D, depth cleared: " + (Unity.GL.LastClear.depth && !Unity.GL.LastClear.color)); base.Draw2D(); }
  }

  /// <summary>
  /// The screen size is set before the game is built, because TestGame3D passes Screen.width and
  /// Screen.height to its base constructor.
  /// </summary>
  static TestGame3D StartGame(out UnityHost host)
  {
    Unity.Screen.SetResolution(200, 100, true);
    PixGame.PixelScale = 1f;
    TestGame3D game = new TestGame3D();
    host = Host.Start(game);
    return game;
  }

  [Fact]
  public void CameraAndSceneRunUnlessPaused()
  {
    UnityHost host;
    TestGame3D game = StartGame(out host);
    TestCamera camera = new TestCamera();
    CountingObject counter = new CountingObject();
    game.Camera = camera;
    game.Scene = new Pix3DScene();
    game.Scene.AddObject(counter);

    // A frame of the default 0.25 seconds updates the camera and the scene object once each. With
    // Paused set, the next frame leaves both counts at 1.
    Host.Frame(host);
    Assert.Equal(1, camera.Updates);
    Assert.Equal(1, counter.Updates);
    game.Paused = true;
    Host.Frame(host);
    Assert.Equal(1, camera.Updates);
    Assert.Equal(1, counter.Updates);
  }

  [Fact]
  public void SoundsArePlacedAndPlayedAndALoopingOneStops()
  {
    UnityHost host;
    TestGame3D game = StartGame(out host);
    game.Sounds["bell"] = new PixSound(new Unity.AudioClip { name = "bell" });

    game.PlaySound("bell", new Vector3(1, 2, 3));
    // FindObjectsOfType lists components in the order they were made, and earlier tests' sources
    // stay in the static list, so the newest source is the one PlaySound just made.
    Unity.AudioSource[] sources = Unity.Component.FindObjectsOfType<Unity.AudioSource>();
    Unity.AudioSource played = sources[sources.Length - 1];
    Assert.True(played.isPlaying);
    Assert.False(played.loop);
    Assert.Equal("bell", played.clip.name);
    Assert.Equal(3f, played.transform.position.z);

    PixSoundInstance looping = game.StartSound("bell", Vector3.Zero, true);
    sources = Unity.Component.FindObjectsOfType<Unity.AudioSource>();
    Unity.AudioSource loopSource = sources[sources.Length - 1];
    Assert.True(loopSource.isPlaying && loopSource.loop);
    looping.Stop();
    Assert.False(loopSource.isPlaying);
    // A sound built with no clip gives no instance.
    Assert.Null(new PixSound(null).CreateInstance());
  }

  [Fact]
  public void UnprojectReversesTheCamerasProjection()
  {
    UnityHost host;
    TestGame3D game = StartGame(out host);
    TestCamera camera = new TestCamera();
    game.Camera = camera;
    Vector3 world = new Vector3(2, 1, -3);
    // XNA's Viewport.Project turns the world point into screen coordinates with the camera's own
    // matrices. Unproject must bring it back to within two decimal places.
    Vector3 screen = new Viewport(0, 0, 200, 100).Project(world, camera.GetProjectionMatrix(), camera.GetViewMatrix(), Matrix.Identity);

    Vector3 back = game.Unproject(screen);
    Assert.Equal(world.X, back.X, 2);
    Assert.Equal(world.Y, back.Y, 2);
    Assert.Equal(world.Z, back.Z, 2);
  }

  [Fact]
  public void DrawClearsThenDraws3DImagesAndAfterADepthClearThe2DInterface()
  {
    Unity.Screen.SetResolution(200, 100, true);
    OrderGame game = new OrderGame();
    UnityHost host = Host.Start(game);
    game.Scene = new PixPixelScene();
    game.Scene.AddObject(new PixDrawable { Image = PixImageGen.CreateSinglePixelImage(PixColor.White) });

    Host.Frame(host);
    // The expected order is a colour clear before the 3D pass, then the image pass, then a clear
    // of depth without colour before the 2D pass.
    Assert.Equal(new[] { "3D, screen cleared: True", "images", "2D, depth cleared: True" }, game.Log);
    // A pixel scene is drawn in the image pass alone, once.
    Assert.Single(Unity.Graphics.Drawn);
  }

  [Fact]
  public void ScreenFadeCoversTheScreenOverTheGivenSeconds()
  {
    UnityHost host;
    TestGame3D game = StartGame(out host);
    game.Scene = new PixPixelScene();
    // At the first frame the new fade draws nothing.
    ScreenFade fade = new ScreenFade(new PixColor(1f, 0f, 0f), 0f);
    game.Scene.AddObject(fade);
    Host.Frame(host);
    Assert.Empty(Unity.Graphics.Drawn);

    // After FadeOut(1), half a second leaves CurrentValue at 0.5. A further 0.75 seconds, 1.25 in
    // all, stops it at 0, and the fade then draws one opaque red quad.
    fade.FadeOut(1f);
    Host.Frame(host, 0.5f);
    Assert.Equal(0.5f, fade.CurrentValue, 3);
    Host.Frame(host, 0.75f);
    Assert.Equal(0f, fade.CurrentValue);
    Unity.Mesh quad = Assert.Single(Unity.Graphics.Drawn);
    Assert.Equal(4, quad.vertices.Length);
    // The quad reaches one pixel past each edge of the 200x100 screen, from (-1, 101) to (201,
    // -1).
    Assert.Equal(new Unity.Vector3(-1, 101, 0), quad.vertices[0]);
    Assert.Equal(new Unity.Vector3(201, -1, 0), quad.vertices[2]);
    Assert.All(quad.colors, color => Assert.Equal(new Unity.Color(1, 0, 0, 1), color));

    // FadeIn(0) sets the value to 1 at once, and the next frame draws nothing.
    fade.FadeIn(0f);
    Assert.Equal(1f, fade.CurrentValue);
    Host.Frame(host);
    Assert.Empty(Unity.Graphics.Drawn);
  }

  [Fact]
  public void SequenceStepsEndByTimeOrCheckAndTheFinishedSequenceLeavesTheScene()
  {
    UnityHost host;
    TestGame3D game = StartGame(out host);
    game.Scene = new PixScene();
    List<string> started = new List<string>();
    bool done = false;
    // Three steps: the first ends after 0.5 seconds, the second ends when its check sees done, and
    // the third never ends by itself, so NextStep has to end it.
    CountingSequence sequence = new CountingSequence
    {
      RemoveFromSceneOnFinish = true,
      Steps = new List<SequenceStep>
      {
        new SequenceStep { StartAction = () => started.Add("timed"), StepLengthSeconds = 0.5f },
        new SequenceStep { StartAction = () => started.Add("checked"), FinishCheck = s => done },
        new SequenceStep { StartAction = () => started.Add("skipped"), FinishCheck = s => false }
      }
    };
    CountingObject after = new CountingObject();
    game.Scene.AddObject(sequence);
    game.Scene.AddObject(after);
    sequence.Start();

    Host.Frame(host, 0.25f);
    Host.Frame(host, 0.25f);
    Assert.Equal(new[] { "timed" }, started);
    Host.Frame(host, 0.25f);
    // Even a 5-second frame does not end the checked step: only its check can end it.
    Host.Frame(host, 5f);
    Assert.Equal(new[] { "timed", "checked" }, started);
    done = true;
    Host.Frame(host);
    Assert.Equal(new[] { "timed", "checked", "skipped" }, started);
    sequence.NextStep();
    Assert.True(sequence.Finished);

    // The after object has been updated in all six frames so far. The finished sequence still gets
    // its update in the sixth frame and then leaves the scene, so the seventh frame updates only
    // after.
    Host.Frame(host);
    Assert.Equal(6, after.Updates);
    Host.Frame(host);
    Assert.Equal(6, sequence.Updates);
    Assert.Equal(7, after.Updates);
  }
}
