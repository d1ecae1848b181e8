// Stand-in for Unity's screen, time and platform classes (UnityEngine), which cannot run here:
// only the members the project calls. The host's part sets the screen size and frame time.
namespace UnityEngine
{
  public static class Screen
  {
    public static int width { get; private set; }
    public static int height { get; private set; }

    public static void SetResolution(int width, int height, bool fullscreen)
    {
      Screen.width = width;
      Screen.height = height;
    }
  }

  public static class Time
  {
    public static float deltaTime;
  }

  public enum RuntimePlatform { LinuxPlayer, Android }

  public static class Application
  {
    public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
  }

  public class AndroidJavaClass
  {
    public AndroidJavaClass(string className) { }

    public T GetStatic<T>(string fieldName)
    {
      throw new System.PlatformNotSupportedException("There is no Java VM off Android.");
    }
  }
}
