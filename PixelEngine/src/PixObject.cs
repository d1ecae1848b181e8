namespace PixelEngine
{
  /// <summary>
  /// Anything a scene updates each frame.
  /// </summary>
  public class PixObject
  {
    #region Fields
    /// <summary>
    /// The scene the object was added to; the scene sets it.
    /// </summary>
    protected internal PixScene scene;
    #endregion // Fields

    #region Public Interface
    public virtual void Update(float secondsElapsed)
    {
    }
    #endregion // Public Interface
  }
}
