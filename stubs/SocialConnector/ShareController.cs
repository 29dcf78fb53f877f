// Stand-in for the SocialConnector share-sheet plug-in, not the plug-in itself: sharing writes the
// line "share" instead of opening the phone's share sheet.
using UnityEngine;

namespace SocialConnector {

	public class ShareController : MonoBehaviour {
		public void OnClickShare () {
			Engine.Output ("share");
		}
	}
}
