// The host's part, as Unity plays it: a screen, the AloneUnityHost component with its Start, then
// a few frames of the per-frame calls, printing what Start set up and what each frame drew.
using System;
using PixelEngine;
using UnityEngine;

Screen.SetResolution(1920, 1080, true);
AloneUnityHost host = new GameObject().AddComponent<AloneUnityHost>();
host.SendMessage("Start");

Console.WriteLine($"store: {AppStore.StoreType}");
Console.WriteLine($"app id: {AppStore.AppID}");
Console.WriteLine($"upsell app id: {AppStore.UpsellAppID}");
Console.WriteLine($"website: {PixGame.WebsiteURL}");
Console.WriteLine($"game: {PixGame.Instance.GetType().Name} {PixGame.Instance.ScreenWidth}x{PixGame.Instance.ScreenHeight}");
Console.WriteLine($"pixel scale: {PixGame.PixelScale}");

for (int frame = 1; frame <= 3; frame++)
{
  Time.deltaTime = 1f / 60f;
  host.SendMessage("Update");
  host.SendMessage("OnGUI");
  Input.NextFrame();
  Color clear = GL.LastClear.background;
  Console.WriteLine($"frame {frame}: cleared to ({clear.r}, {clear.g}, {clear.b}, {clear.a}), viewport {GL.LastViewport.width}x{GL.LastViewport.height}, {Graphics.Drawn.Count} meshes, {GUI.Drawn.Count} texts");
}
