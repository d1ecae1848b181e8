namespace PixelEngine
{
  /// <summary>
  /// One state of a game, such as a menu or a level; the game runs its current state.
  /// </summary>
  public class GameState
  {
    #region Public Interface
    /// <summary>
    /// Called when the state becomes the game's current state.
    /// </summary>
    public virtual void Start()
    {
    }

    public virtual void Update(float secondsElapsed)
    {
    }

    public virtual void Draw3D()
    {
    }

    public virtual void DrawImages()
    {
    }
    #endregion // Public Interface
  }
}
