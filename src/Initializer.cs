/*
 * Performs one-time startup. On the first Start it stores the system language, creates persistent
 * AdController and VideoScript objects and the BlackOut transition prefab, initializes sound, and
 * then destroys its own object. The static isInitialized flag makes any later Initializer return
 * at once.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Initializer : MonoBehaviour {

	public static string language;

	public enum PlatformMode {
		/// <summary>
		/// プラットフォームに応じて自動で走り方を切り替えます。
		/// </summary>
		Auto,
		/// <summary>
		/// エディター上でテストプレイします。
		/// </summary>
		Editor,
		/// <summary>
		/// AndroidでAPKにビルドしてテストプレイします。
		/// </summary>
		Android,
		/// <summary>
		/// iOSでXcodeビルドしてテストプレイします。
		/// </summary>
		iOS
	}

	static PlatformMode _platformMode;
	public static PlatformMode platformMode {
		get {
			// The getter returns Android whatever the setter stored in _platformMode.
			return PlatformMode.Android;
		}
		set {
			_platformMode = value;
		}
	}

	public static bool isInitialized = false;

	void Start () {
		if (isInitialized == true) {
			return;
		}

		Time.timeScale = 1.0f;
		// Holds the SystemLanguage name, such as "Japanese", which the screens compare against to
		// choose overseas images.
		language = Application.systemLanguage.ToString ();

		//　クラス初期化
		isInitialized = true;

		//　広告コントローラーを作る
        GameObject adController = new GameObject("AdController");
        adController.AddComponent<AdController>();
        DontDestroyOnLoad(adController);

		//　シーン画面をビデオ化するコントローラーを作る
        GameObject videoScript = new GameObject("VideoScript");
		videoScript.AddComponent<VideoScript>();
		DontDestroyOnLoad(videoScript);

		//　イベントコントローラー（１回目の処理）
		GameObject iron = GameObject.Find ("IronSourceEventPrefab");
		DontDestroyOnLoad(iron);
		Destroy (iron);

		//　シーン移行時の画面遷移を実装するプレハブ
		GameObject blackOut = (GameObject)Instantiate (Resources.Load ("Prefabs/BlackOut"));
		DontDestroyOnLoad (blackOut);

		//　サウンド初期化
		Sound.Initialize ();

		Destroy(this.gameObject);
	}
}
