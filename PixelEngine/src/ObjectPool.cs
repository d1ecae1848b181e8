using System.Collections.Generic;

namespace PixelEngine
{
  /// <summary>
  /// Keeps released objects for reuse, so getting one does not allocate while the pool has any; an
  /// empty pool makes new ones.
  /// </summary>
  public class ObjectPool<T> where T : IInitializable, new()
  {
    #region Fields
    private Stack<T> pool = new Stack<T>();
    #endregion // Fields

    #region Public Interface
    public ObjectPool(int size)
    {
      for (int i = 0; i < size; i++)
        pool.Push(new T());
    }

    public T GetObject()
    {
      T item = pool.Count > 0 ? pool.Pop() : new T();
      item.Initialize();
      return item;
    }

    public void ReleaseObject(T item)
    {
      pool.Push(item);
    }
    #endregion // Public Interface
  }
}
