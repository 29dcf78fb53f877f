/// <summary>
/// チュートリアルのポップアップ：閉じるとチュートリアル終了（Room2 が矢印を出す）
/// </summary>
public class PopupTutorialController : PopupController {

	/// <summary>
	/// Sets the TutorialFinish flag first, then closes through the base handler.
	/// </summary>
	public override void OnClickClose () {
		UserData.SetFlag ("TutorialFinish");
		base.OnClickClose ();
	}
}
