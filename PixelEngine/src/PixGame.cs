using System;
using System.Collections.Generic;

namespace PixelEngine
{
  /// <summary>
  /// The game: its screen and scale, user interface, current game state and scene. Its host calls
  /// Update and Draw each frame, and the game draws through the host.
  /// </summary>
  public class PixGame
  {
    #region Fields
    /// <summary>
    /// Screen pixels per game pixel.
    /// </summary>
    public static float PixelScale = 1f;

    /// <summary>
    /// Scales text on top of PixelScale.
    /// </summary>
    public static float FontScale = 1f;
    public static string WebsiteURL;
    public static InputManager InputManager = new InputManager();

    /// <summary>
    /// While paused, the camera and scene of a 3D game stand still.
    /// </summary>
    protected bool paused;
    protected PixScene scene;

    /// <summary>
    /// Sounds by name; the game fills it.
    /// </summary>
    protected Dictionary<string, PixSound> sounds = new Dictionary<string, PixSound>();
    protected PixColor backgroundColor;
    protected internal UnityHost gameHost;
    protected UserInterface userInterface = new UserInterface();
    private int screenWidth;
    private int screenHeight;
    private GameState currentGameState;
    #endregion // Fields

    #region Properties
    public static PixGame Instance { get; private set; }

    public int ScreenWidth
    {
      get { return screenWidth; }
    }

    public int ScreenHeight
    {
      get { return screenHeight; }
    }

    public bool Paused
    {
      get { return paused; }
      set { paused = value; }
    }

    public UserInterface UserInterface
    {
      get { return userInterface; }
    }

    public PixScene Scene
    {
      get { return scene; }
      set { scene = value; }
    }

    /// <summary>
    /// Setting a state starts it.
    /// </summary>
    public GameState CurrentGameState
    {
      get { return currentGameState; }
      set
      {
        currentGameState = value;
        if (currentGameState != null)
          currentGameState.Start();
      }
    }
    #endregion // Properties

    #region Public Interface
    public PixGame(int screenWidth, int screenHeight)
    {
      this.screenWidth = screenWidth;
      this.screenHeight = screenHeight;
      Instance = this;
    }

    /// <summary>
    /// Sets PixelScale from a fixed scale or from a reference width and height that the screen
    /// shows, the smaller scale winning, capped at maxPixelScale; a zero leaves that part unset.
    /// </summary>
    public void SetScreenScale(float pixelScale, int referenceWidth, int referenceHeight, float maxPixelScale, float fontScale)
    {
      if (pixelScale > 0)
        PixelScale = pixelScale;
      if (referenceWidth > 0)
        PixelScale = (float)screenWidth / referenceWidth;
      if (referenceHeight > 0)
        PixelScale = referenceWidth > 0 ? Math.Min(PixelScale, (float)screenHeight / referenceHeight) : (float)screenHeight / referenceHeight;
      if (maxPixelScale > 0)
        PixelScale = Math.Min(PixelScale, maxPixelScale);
      FontScale = fontScale;
    }

    public virtual void LoadContent()
    {
    }

    /// <summary>
    /// Runs input, the user interface and the current state; PixGame3D runs its camera and scene.
    /// </summary>
    public virtual void Update(float secondsElapsed)
    {
      InputManager.Update();
      userInterface.Update(secondsElapsed);
      if (currentGameState != null)
        currentGameState.Update(secondsElapsed);
    }

    /// <summary>
    /// Draws the current state's images over the background, then the user interface.
    /// </summary>
    public virtual void Draw()
    {
      ClearScreen(backgroundColor);
      gameHost.ClearScissorRectangle();
      gameHost.BeginDrawImages(true);
      if (currentGameState != null)
        currentGameState.DrawImages();
      gameHost.EndDrawImages();

      gameHost.BeginDrawImages(false);
      userInterface.Draw();
      gameHost.EndDrawImages();
    }

    public void ClearScreen(PixColor color)
    {
      gameHost.ClearScreen(color);
    }

    public void ClearDepth()
    {
      gameHost.ClearDepth();
    }
    #endregion // Public Interface
  }
}
