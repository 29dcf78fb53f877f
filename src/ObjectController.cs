/*
 * Walks a root's descendants depth-first, but not the root itself, and puts each into a fresh
 * static dictionary keyed by name. When names repeat, the one visited later in the walk wins.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 指定したオブジェクトの下にある全オブジェクト（非アクティブも含む）を名前で引けるようにする
/// </summary>
public class ObjectController {

	//　呼び出すたびに新しい辞書になるので、呼び出し側はすぐに受け取って保持する
	public static Dictionary<string, GameObject> ObjectGO = new Dictionary<string, GameObject> ();

	public static void GetAllGameObject (GameObject root) {
		ObjectGO = new Dictionary<string, GameObject> ();
		AddChildren (root.transform);
	}

	private static void AddChildren (Transform parent) {
		foreach (Transform child in parent) {
			ObjectGO [child.gameObject.name] = child.gameObject;
			AddChildren (child);
		}
	}
}
