/*
 * Extends PixGame with 3D state: static lighting, fog and water settings, a camera, positional
 * sound and screen-to-world unprojection. Each Update advances the base game first. The camera and
 * scene are then updated only if the game was not paused when the tick began. Draw runs two
 * passes: the 3D scene and the image batch first, then, after a depth clear, the 2D user
 * interface. Unproject needs Camera to be set, since it reads the camera's view and projection
 * matrices.
 */
using System;
using Microsoft.Xna.Framework;

namespace PixelEngine
{
  public class PixGame3D : PixGame
  {
    #region Fields
    private static PixGame instance;
    private IPixCamera camera;

    /// <summary>
    /// Normalized once when the type initializes; e.g. (1, -1, -0.25) has length about 1.436,
    /// giving roughly (0.70, -0.70, -0.17).
    /// </summary>
    public static Vector3 LightDirection = Vector3.Normalize(new Vector3(1.0f, -1.0f, -0.25f));
    public static float DiffuseLight = 0.9f;
    public static float AmbientLight = 0.1f;
    public static PixColor FogColor = new PixColor(0.87f, 0.90f, 0.94f);
    public static float FogStart = 0.0f;
    public static float FogDistance = 300.0f;
    public static bool DarkenFog = true;
    /// <summary>
    /// Channel values on a 0–255 scale, divided by 255 into 0–1 fractions.
    /// </summary>
    public static Vector3 WaterColor = new Vector3(111.0f / 255.0f, 158.0f / 255.0f, 178.0f / 255.0f);
    public static float WaterLevel = 0.0f;

    public static bool UseDeferredRendering = false;
    #endregion // Fields

    #region Properties
    public static PixGame3D Instance
    {
      // Reads the base game's instance and casts it with as, so this is null when that instance is
      // not a PixGame3D.
      get { return PixGame.Instance as PixGame3D; }
    }

    public IPixCamera Camera
    {
      get { return camera; }
      set { camera = value; }
    }
    #endregion // Properties

    #region Public Interface
    public PixGame3D(int screenWidth, int screenHeight)
        : base(screenWidth, screenHeight)
    {
      instance = this;
    }

    public override void LoadContent()
    {
      base.LoadContent();
    }

    public void PlaySound(string soundName, Vector3 position)
    {
      // CreateInstance can yield null, in which case nothing plays.
      PixSoundInstance soundInstance = sounds[soundName].CreateInstance();
      if (soundInstance != null)
      {
        soundInstance.Apply3D(position);
        soundInstance.Play(false);
      }
    }

    public PixSoundInstance StartSound(string soundName, Vector3 position, bool loop)
    {
      // Same steps as PlaySound but with a loop flag, and it returns the instance so the caller
      // keeps a handle to it; the result is null when no instance was created.
      PixSoundInstance soundInstance = sounds[soundName].CreateInstance();
      if (soundInstance != null)
      {
        soundInstance.Apply3D(position);
        soundInstance.Play(loop);
      }
      return soundInstance;
    }

    public override void Update(float secondsElapsed)
    {
      // Captured before base.Update because that call may change paused. A tick that starts paused
      // skips the camera and scene even if it unpauses, and a tick that pauses still runs them
      // once.
      bool wasPaused = paused;
      base.Update(secondsElapsed);

      if (!wasPaused)
      {
        if (camera != null)
          camera.Update(secondsElapsed);
        if (scene != null)
          scene.Update(secondsElapsed);
      }
    }

    public Vector3 Unproject(Vector3 source)
    {
      // The inverse of view times projection takes device-space points back to world space. Screen
      // x maps to -1..1, so with ScreenWidth 800, x 400 becomes 0 and x 0 becomes -1. source.Z is
      // passed through unchanged, so it must already be a device depth.
      Matrix cameraInverse = Matrix.Invert(Matrix.Multiply(Camera.GetViewMatrix(), Camera.GetProjectionMatrix()));

      // Convert from screen coordinates to normalized device coordinates.
      source.X = (source.X / ScreenWidth) * 2f - 1f;

      // Y gets inverted, because the coordinate systems are oriented in opposite directions.
      source.Y = -((source.Y / ScreenHeight) * 2f - 1f);

      // Transform the coordinates from device space to world space.
      Vector3 result = Vector3.Transform(source, cameraInverse);

      // Perspective divide
      float perspective = source.X * cameraInverse.M14 + source.Y * cameraInverse.M24 + source.Z * cameraInverse.M34 + cameraInverse.M44;
      // Vector3.Transform does not divide by w, so the w row of the inverse matrix is evaluated by
      // hand above. The divide is skipped only when w already equals 1.
      if (!WithinEpsilon(perspective, 1.0f))
        result /= perspective;

      return result;
    }

    /// <summary>
    /// float.Epsilon is the smallest positive float, so this acts as an exact equality test.
    /// </summary>
    private static bool WithinEpsilon(float a, float b)
    {
      float difference = a - b;
      return ((-float.Epsilon <= difference) && (difference <= float.Epsilon));
    }

    public void RenderFullScreenQuad()
    {
    }

    /*
     * Draws the GameStates & objects in the scene
     */
    public override void Draw()
    {
      ClearScreen(backgroundColor);
      gameHost.ClearScissorRectangle();
      Draw3D();
      gameHost.BeginDrawImages(true);
      DrawImages();
      gameHost.EndDrawImages();

      // Clearing depth here keeps 3D depth values from hiding the user interface drawn next.
      ClearDepth();
      gameHost.ClearScissorRectangle();
      gameHost.BeginDrawImages(false);
      Draw2D();
      gameHost.EndDrawImages();
    }

    public virtual void Draw2D()
    {
      userInterface.Draw();
    }

    public virtual void Draw3D()
    {
      // If current gamestate has any 3D content, draw it
      if (CurrentGameState != null)
        CurrentGameState.Draw3D();

      // The Pix3DScene check keeps other scene types out of the 3D pass; pixel scenes are drawn by
      // DrawImages instead.
      if (Scene != null && Scene is Pix3DScene)
        Scene.Draw();
    }

    /// <summary>
    /// Draw with opaque blending for non-PixBlending objects.
    /// This should overwrite the backgroundColor and it should be called on the first draw call per tick
    /// </summary>
    public virtual void DrawImages()
    {
      // Pixel scenes draw inside the image batch, and the game state's images are drawn after
      // them.
      if (Scene is PixPixelScene)
        Scene.Draw();
      if (CurrentGameState != null)
        CurrentGameState.DrawImages();
    }
    #endregion // Public Interface
  }
}
