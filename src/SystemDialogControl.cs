using UnityEngine;

public class SystemDialogControl : MonoBehaviour {

	public DialogClass Dialog;

	/// <summary>
	/// Also stores AllStoryOver 2, at which Main shows the all-over story and the CG gallery.
	/// </summary>
	public void AllOverMessage() {
		PlayerPrefs.SetInt ("AllStoryOver", 2);
		Dialog.SetMessage ("恭喜！所有的結局都看完了。\n開放全破劇情與CG圖鑑。");
	}

	public void FirstOneOverMessage() {
		Dialog.SetMessage ("恭喜！達成了第一個結局。");
	}
}
