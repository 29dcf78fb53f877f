/// <summary>
/// ポップアップの共通処理：閉じるボタンで自分を消す
/// </summary>
public class PopupController : LayoutController {

	/// <summary>
	/// Unity destroys the popup after the current frame, not immediately.
	/// </summary>
	public virtual void OnClickClose () {
		Sound.PlaySE ("pyoko", 1.0f);
		Destroy (gameObject);
	}
}
