/// <summary>
/// Static helpers that return store page addresses for this game and three other titles. Each
/// method starts from the Android store address and then checks Initializer.platformMode. iOS
/// switches to the iOS store address, Android assigns the same default again, and Auto or Editor
/// keep the default. With the current platformMode getter, the Android branch is the one taken.
/// </summary>
public class URL {
	
	//　このゲーム
	public static string GetStoreURL () {
		string url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCat";
		if (Initializer.platformMode == Initializer.PlatformMode.iOS) {
			url = "https://itunes.apple.com/jp/app/-/id1396907693?mt=8";
		} else if (Initializer.platformMode == Initializer.PlatformMode.Android) {
			url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeHelpTheCat";
		}
		return url;
	}
	
	//　秘密の猫部屋
	public static string CatHouseURL () {
		string url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeFromSecretCatHouse";
		if (Initializer.platformMode == Initializer.PlatformMode.iOS) {
			url = "https://itunes.apple.com/jp/app/-/id1387701678?mt=8";
		} else if (Initializer.platformMode == Initializer.PlatformMode.Android) {
			url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeFromSecretCatHouse";
		}
		return url;
	}

	//　狂気の彼女
	public static string YandereURL () {
		string url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeFromCrazyGirl2";
		if (Initializer.platformMode == Initializer.PlatformMode.iOS) {
			url = "https://itunes.apple.com/jp/app/-/id1366842082?mt=8";
		} else if (Initializer.platformMode == Initializer.PlatformMode.Android) {
			url = "https://play.google.com/store/apps/details?id=jp.Pelvobex.EscapeFromCrazyGirl2";
		}
		return url;
	}

	//　ひよこ探偵
	public static string VelreBexURL () {
		string url = "https://play.google.com/store/apps/details?id=com.velrebex.DetectiveHiyoko2";
		if (Initializer.platformMode == Initializer.PlatformMode.iOS) {
			url = "https://itunes.apple.com/jp/app/-/id1291736016?mt=8";
		} else if (Initializer.platformMode == Initializer.PlatformMode.Android) {
			url = "https://play.google.com/store/apps/details?id=com.velrebex.DetectiveHiyoko2";
		}
		return url;
	}
}
