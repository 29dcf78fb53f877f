/*
 * Loads every sprite under one Resources path once and keys it by sprite name, so later lookups
 * are dictionary reads. A later sprite with a duplicate name overwrites the earlier one, and an
 * unknown name gives null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Resources のパスにあるスプライトをまとめて読み込み、名前で返す
/// </summary>
public class AtlasSprite {

	private Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite> ();

	public AtlasSprite (string path) {
		foreach (Sprite sprite in Resources.LoadAll<Sprite> (path)) {
			sprites [sprite.name] = sprite;
		}
	}

	public Sprite GetSprite (string name) {
		Sprite sprite;
		sprites.TryGetValue (name, out sprite);
		return sprite;
	}
}
