/// <summary>
/// One step of a scripted event: its text, whether to wait for a click, and an optional item.
/// </summary>
public class EventData {
	// インデックスに書く文字列
	public string data;
	// クリックのウェイトを入れる場合はtrue
	public bool clickWaitFlag;
	// アイテムの入手あり、なしを入れる
	public bool itemGet;
	// アイテムIDを入れる
	public int getItemNumber;

}
