// Stand-in for TextMeshPro (TMPro), not the library itself: a UI text that holds its string.
using UnityEngine;

namespace TMPro {

	public class TextMeshProUGUI : MonoBehaviour {
		public string text = string.Empty;
	}
}
