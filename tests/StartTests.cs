/*
 * Checks what AloneUnityHost's Start sets up on a 1920x1080 screen, and how SetScreenScale picks
 * PixelScale from a fixed scale, a reference size or a cap.
 */
using AloneXmas;
using PixelEngine;
using UnityEngine;
using Xunit;

public class StartTests
{
  [Fact]
  public void StartChoosesTheTrialIdsAndScalesTheGameToTheScreen()
  {
    Screen.SetResolution(1920, 1080, true);
    AloneUnityHost host = new GameObject().AddComponent<AloneUnityHost>();
    host.SendMessage("Start");

    Assert.True(host.IsTrialMode);
    Assert.Equal(EAppStore.AppleIOS, AppStore.StoreType);
    Assert.Equal("com.CyviVel.QuietPleaseXmasFree", AppStore.AppID);
    Assert.Equal("com.CyviVel.QuietPleaseXmas", AppStore.UpsellAppID);
    Assert.Equal("http://www.cyvivel.com/p/android.html", PixGame.WebsiteURL);
    AloneXmasGame game = Assert.IsType<AloneXmasGame>(PixGame.Instance);
    Assert.True(game.TexRect && game.Smoothing);
    Assert.Equal(1920, game.ScreenWidth);
    Assert.Equal(2f, PixGame.PixelScale);

    // The game now runs under the host: a frame clears the whole screen.
    Host.Frame(host);
    Assert.True(GL.LastClear.color);
    Assert.Equal(1080f, GL.LastViewport.height);
  }

  [Fact]
  public void ScreenScaleFollowsTheReferenceSizeThatFitsAndItsCap()
  {
    // On 1920x1080, a fixed scale of 3 is used as given. With references of 960 wide and 270 high,
    // the smaller ratio wins: 1920/960 = 2 rather than 1080/270 = 4. With only the height
    // reference, 1080/270 = 4. The cap of 2.5 holds back 1920/480 = 4.
    PixGame game = new PixGame(1920, 1080);
    game.SetScreenScale(3, 0, 0, 0, 1.5f);
    Assert.Equal(3f, PixGame.PixelScale);
    Assert.Equal(1.5f, PixGame.FontScale);
    game.SetScreenScale(0, 960, 270, 0, 1);
    Assert.Equal(2f, PixGame.PixelScale);
    game.SetScreenScale(0, 0, 270, 0, 1);
    Assert.Equal(4f, PixGame.PixelScale);
    game.SetScreenScale(0, 480, 0, 2.5f, 1);
    Assert.Equal(2.5f, PixGame.PixelScale);
  }
}
