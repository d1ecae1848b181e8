/*
 * Sets the store identity and display options, then builds and starts the game when the Unity host
 * starts. On Android, the nested BuildAndroid class reads the device manufacturer and model so
 * Amazon devices can be told apart. The store type decides the smoothing and texture-rect flags,
 * the app ids and the website URL, all before the game is created at screen size.
 */
using PixelEngine;
using UnityEngine;
using AloneXmas;

public class AloneUnityHost : UnityHost
{
	private void Start()
    {
        bool smoothing = true;
        bool texRect = true;
        // Must be set before the switch, since it picks the "Free" app id.
        IsTrialMode = true;

        // create the game
        AppStore.StoreType = EAppStore.AppleIOS;
		if (AppStore.StoreType == EAppStore.GoogleAndroid)
		{
			// Detect Amazon devices running Android:
			if(AloneUnityHost.BuildAndroid.Manufacturer == "Amazon"&& AloneUnityHost.BuildAndroid.Model.StartsWith("AFT"))
			{
				AppStore.StoreType = EAppStore.AmazonAppStore;
			}
			Social.Active = GameCircleSocial.Instance;
			UnitySocial unitySocial = new UnitySocial();
        		AppStore.AchievementInterface = unitySocial;
			unitySocial.Initialize();
		}
		if (AppStore.StoreType == EAppStore.AmazonAppStore)
		{
			// These flags reach the game only through its constructor, so they must be settled
			// before it runs.
			smoothing = texRect = false;
		}
		string nameAdd = ".CyviVel.QuietPleaseXmas";
        switch (AppStore.StoreType)
        {
            case EAppStore.AppleIOS:
            case EAppStore.GoogleAndroid:
            case EAppStore.AmazonAppStore:

                // The trial build gets the id with a "Free" suffix, e.g.
                // "com.CyviVel.QuietPleaseXmasFree", while the upsell always points at the full
                // id.
                AppStore.AppID = IsTrialMode ? "com" + nameAdd + "Free" : "com" + nameAdd;
                AppStore.UpsellAppID = "com" + nameAdd;
                PixGame.WebsiteURL = "http://www.cyvivel.com/p/android.html";
                break;
            case EAppStore.NookBarnAndNoble:
                    // Nook uses one id for both trial and upsell, whatever IsTrialMode is.
                    AppStore.AppID = "2940043941305";
                AppStore.UpsellAppID = "2940043941305";
                PixGame.WebsiteURL = "http://www.cyvivel.com/p/nook.html";
                break;
            default:
                break;
        }
        const float FONT_SCALE = 1;
        PixGame game = new AloneXmasGame(Screen.width, Screen.height, texRect, smoothing);

        // scale the game to a reference width of 960
        game.SetScreenScale(0, 960, 0, 0, FONT_SCALE);

        // start the game
        StartGame(game);
	}

	public class BuildAndroid
	{
		/// <summary>
		/// Runs once, on first use of either property; on other platforms both stay null.
		/// </summary>
		static BuildAndroid()
		{
			if (Application.platform != RuntimePlatform.Android)
				return;
			AndroidJavaClass androidJavaClass = new AndroidJavaClass("android.os.Build");
			Manufacturer = androidJavaClass.GetStatic<string>("MANUFACTURER");
			Model= androidJavaClass.GetStatic<string>("MODEL");
		}
		public static string Model {get;set;}
		public static string Manufacturer {get;set;}
	}
}
