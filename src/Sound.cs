/*
 * A static facade over one persistent GameObject that holds a looping BGM source and a growing
 * pool of SE sources. Initialize must run before any other call, because the instance and the BGM
 * source stay null until then. The enable setting is read from the PlayerPrefs key SoundEnable,
 * with a default of 1. It gates only new playback, while disabling also stops everything already
 * playing.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// BGM・SEの再生。Initialize で常駐のサウンドオブジェクトを作る。ON/OFFの設定は PlayerPrefs に保存する
/// </summary>
public class Sound : MonoBehaviour {

	public static bool isEnable = true;

	private static Sound instance;
	private static AudioSource bgmSource;
	private static List<AudioSource> seSources = new List<AudioSource> ();

	public static void Initialize () {
		GameObject soundObject = new GameObject ("Sound");
		DontDestroyOnLoad (soundObject);
		instance = soundObject.AddComponent<Sound> ();
		bgmSource = soundObject.AddComponent<AudioSource> ();
		bgmSource.loop = true;
		seSources = new List<AudioSource> ();
		isEnable = PlayerPrefs.GetInt ("SoundEnable", 1) == 1;
	}

	//　BGM再生（ループ）
	public static void PlayBGM (string name, float volume = 1.0f) {
		if (!isEnable) {
			return;
		}
		// Stops a running fade-out so that it cannot lower or stop the new track.
		instance.StopAllCoroutines ();
		bgmSource.clip = Resources.Load<AudioClip> ("Sounds/BGM/" + name);
		bgmSource.volume = volume;
		bgmSource.Play ();
	}

	//　SE再生（空いているAudioSourceを使う）
	public static void PlaySE (string name, float volume = 1.0f) {
		if (!isEnable) {
			return;
		}
		// Reuses the first idle source and adds a new one only when all are busy, so the pool
		// never shrinks.
		AudioSource source = seSources.Find (s => !s.isPlaying);
		if (source == null) {
			source = instance.gameObject.AddComponent<AudioSource> ();
			seSources.Add (source);
		}
		source.clip = Resources.Load<AudioClip> ("Sounds/SE/" + name);
		source.volume = volume;
		source.Play ();
	}

	//　BGMをフェードアウトして止める
	public static void StopBGM (float fadeSeconds) {
		instance.StartCoroutine (FadeOutBGM (fadeSeconds));
	}

	private static IEnumerator FadeOutBGM (float fadeSeconds) {
		float startVolume = bgmSource.volume;
		for (float time = 0; time < fadeSeconds; time += Time.deltaTime) {
			// Volume falls linearly: with a start of 0.8 and a 2 s fade it is 0.4 at 1 s. The loop
			// exits before reaching 0 and Stop ends the track, and a fadeSeconds of 0 or less
			// stops it at once.
			bgmSource.volume = startVolume * (1 - time / fadeSeconds);
			yield return null;
		}
		bgmSource.Stop ();
	}

	public static void StopSE (string name) {
		foreach (AudioSource source in seSources) {
			if (source.clip != null && source.clip.name == name) {
				source.Stop ();
			}
		}
	}

	public static void StopAllSE () {
		foreach (AudioSource source in seSources) {
			source.Stop ();
		}
	}

	public static void StopAllSound () {
		instance.StopAllCoroutines ();
		bgmSource.Stop ();
		StopAllSE ();
	}

	public static void SetSoundEnable () {
		isEnable = true;
		PlayerPrefs.SetInt ("SoundEnable", 1);
	}

	public static void SetSoundDisable () {
		isEnable = false;
		PlayerPrefs.SetInt ("SoundEnable", 0);
		StopAllSound ();
	}
}
