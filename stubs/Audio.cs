// Stand-in for Unity's audio (UnityEngine), which cannot run here: it plays nothing, but an
// AudioSource knows its clip, whether it is playing and looping, and where it stands.
namespace UnityEngine
{
  public class AudioClip
  {
    public string name;
  }

  public class AudioSource : Component
  {
    public AudioClip clip;
    public bool loop;
    public float spatialBlend;
    public bool isPlaying { get; private set; }

    public void Play() { isPlaying = true; }
    public void Stop() { isPlaying = false; }
  }
}
