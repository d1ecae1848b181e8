namespace PixelEngine
{
  /// <summary>
  /// An object that an ObjectPool makes ready each time it hands it out.
  /// </summary>
  public interface IInitializable
  {
    void Initialize();
  }
}
