/*
 * Keeps this object alive across scene loads, polls each frame until Initializer reports ready,
 * then loads TitleScene and destroys itself.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class BootManager : MonoBehaviour
{
	void Start()
	{
		DontDestroyOnLoad(gameObject);
		StartCoroutine(WaitInitialize());
	}

	// 初期化完了を監視し、終わってたらシーン遷移
	IEnumerator WaitInitialize()
	{
		while (Initializer.isInitialized == false)
		{
			yield return null;
		}
		SceneManager.LoadScene("TitleScene");
		Destroy(gameObject);
	}
}
