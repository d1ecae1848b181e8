namespace PixelEngine
{
  /// <summary>
  /// Updates its objects and draws its drawables by depth. An object may remove itself while the
  /// scene updates it: the lists' enumerators go on past a removed node.
  /// </summary>
  public class PixScene
  {
    #region Fields
    private ThreadSafeList<PixObject> objects = new ThreadSafeList<PixObject>();
    private OrderedThreadSafeList<PixDrawable> drawables = new OrderedThreadSafeList<PixDrawable>();
    #endregion // Fields

    #region Public Interface
    public void AddObject(PixObject pixObject)
    {
      pixObject.scene = this;
      objects.AddLast(pixObject);
      if (pixObject is PixDrawable)
        drawables.AddSorted((PixDrawable)pixObject);
    }

    public void RemoveObject(PixObject pixObject)
    {
      objects.Remove(pixObject);
      if (pixObject is PixDrawable)
        drawables.Remove((PixDrawable)pixObject);
    }

    public virtual void Update(float secondsElapsed)
    {
      foreach (PixObject pixObject in objects)
        pixObject.Update(secondsElapsed);
    }

    public virtual void Draw()
    {
      foreach (PixDrawable drawable in drawables)
        drawable.Draw();
    }
    #endregion // Public Interface
  }
}
