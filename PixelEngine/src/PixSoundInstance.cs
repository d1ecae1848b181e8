using UnityEngine;

namespace PixelEngine
{
  /// <summary>
  /// One playing of a PixSound, over a Unity audio source.
  /// </summary>
  public class PixSoundInstance
  {
    #region Fields
    private AudioSource source;
    #endregion // Fields

    #region Public Interface
    public PixSoundInstance(AudioSource source)
    {
      this.source = source;
    }

    /// <summary>
    /// Places the sound in the world, so it is heard from there.
    /// </summary>
    public void Apply3D(Microsoft.Xna.Framework.Vector3 position)
    {
      source.transform.position = new Vector3(position.X, position.Y, position.Z);
      source.spatialBlend = 1f;
    }

    public void Play(bool loop)
    {
      source.loop = loop;
      source.Play();
    }

    public void Stop()
    {
      source.Stop();
    }
    #endregion // Public Interface
  }
}
