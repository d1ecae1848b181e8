using System;

namespace PixelEngine
{
  /// <summary>
  /// Random numbers for the engine; one seed always gives the same sequence.
  /// </summary>
  public class PixRandom
  {
    #region Fields
    private Random random = new Random();
    #endregion // Fields

    #region Public Interface
    public void SetSeed(uint seed)
    {
      random = new Random(unchecked((int)seed));
    }

    /// <summary>
    /// Returns a number from 0 up to, but not including, max.
    /// </summary>
    public int Next(int max)
    {
      return random.Next(max);
    }
    #endregion // Public Interface
  }
}
