// Stand-in for Unity's Social API (UnityEngine) and for the GameCircleSocial platform of the
// Amazon GameCircle plug-in, neither of which can run here: there is no sign-in service, so every
// sign-in answers "not signed in".
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
  public interface ILocalUser
  {
    void Authenticate(Action<bool> callback);
  }

  public interface ISocialPlatform
  {
    ILocalUser localUser { get; }
  }

  public class NotSignedInPlatform : ISocialPlatform, ILocalUser
  {
    public ILocalUser localUser { get { return this; } }

    public void Authenticate(Action<bool> callback)
    {
      callback(false);
    }
  }
}

namespace UnityEngine
{
  public static class Social
  {
    public static ISocialPlatform Active = new NotSignedInPlatform();
    public static ILocalUser localUser { get { return Active.localUser; } }
  }
}

public class GameCircleSocial : NotSignedInPlatform
{
  public static GameCircleSocial Instance = new GameCircleSocial();
}
