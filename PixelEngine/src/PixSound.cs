using UnityEngine;

namespace PixelEngine
{
  /// <summary>
  /// A sound the game can play; each instance plays on its own Unity audio source.
  /// </summary>
  public class PixSound
  {
    #region Fields
    private AudioClip clip;
    #endregion // Fields

    #region Public Interface
    public PixSound(AudioClip clip)
    {
      this.clip = clip;
    }

    /// <summary>
    /// Returns null when the sound has no clip, so there is nothing to play.
    /// </summary>
    public PixSoundInstance CreateInstance()
    {
      if (clip == null)
        return null;
      AudioSource source = new GameObject().AddComponent<AudioSource>();
      source.clip = clip;
      return new PixSoundInstance(source);
    }
    #endregion // Public Interface
  }
}
