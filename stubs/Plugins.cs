// Stand-ins for the outside plug-ins the scripts call, none of which is rebuilt here:
// UnityEngine.Advertisements.Advertisement (the ad service) says that an ad was shown; AdsManager (the
// game's ad plug-in) hands on to it; SocialNetworks (the share plug-in) says what would be shared;
// StartApp.StartAppWrapper (an ad SDK) shows no ad, so it never takes the back press.
using System;

namespace UnityEngine.Advertisements {

	public static class Advertisement {
		public static void Show () {
			Console.WriteLine ("ad shown");
		}
	}
}

namespace StartApp {

	public static class StartAppWrapper {
		public static void loadAd () {
			UnityEngine.Debug.Log ("StartApp ad loaded");
		}

		public static bool onBackPressed (string gameObjectName) {
			return false;
		}
	}
}

public class AdsManager {
	public static AdsManager Instance { get; } = new AdsManager ();

	public void ShowUnityAdmob () {
		UnityEngine.Advertisements.Advertisement.Show ();
	}
}

public static class SocialNetworks {
	public static void ShareURL (string title, string url) {
		Console.WriteLine ("share \"" + title + "\" " + url);
	}
}
