using System.Collections.Generic;
using PixelEngine;
using UnityEngine;
using Xunit;

// PixGame.Instance, Input and the stand-in's records are static: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// What Unity does for a host in the tests: a screen, the component, and its per-frame calls.
/// </summary>
static class Host
{
  public static UnityHost Start(PixGame game)
  {
    UnityHost host = new GameObject().AddComponent<UnityHost>();
    host.StartGame(game);
    return host;
  }

  public static void Frame(UnityHost host, float seconds = 0.25f)
  {
    Time.deltaTime = seconds;
    host.SendMessage("Update");
    host.SendMessage("OnGUI");
    Input.NextFrame();
  }
}

class TestGame3D : PixGame3D
{
  public TestGame3D() : base(Screen.width, Screen.height) { }
  public Dictionary<string, PixSound> Sounds { get { return sounds; } }
}
