using PixelEngine;

namespace AloneXmas
{
  /// <summary>
  /// The game that AloneUnityHost starts. Only what the start-up names is here: a PixGame that
  /// keeps the texture-rectangle and smoothing flags it is made with.
  /// </summary>
  public class AloneXmasGame : PixGame
  {
    #region Properties
    public bool TexRect { get; private set; }
    public bool Smoothing { get; private set; }
    #endregion // Properties

    #region Public Interface
    public AloneXmasGame(int screenWidth, int screenHeight, bool texRect, bool smoothing)
        : base(screenWidth, screenHeight)
    {
      TexRect = texRect;
      Smoothing = smoothing;
    }
    #endregion // Public Interface
  }
}
