using UnityEngine;
using UnityEngine.UI;

public class StoryPlayer : MonoBehaviour {

	public Text Story_txt;
	public Image BackGround_Img;
	public int Line_Index = -1;
	private bool IsWait = false;

	private StoryControl Story_Control;
	private StoryDataControl StoryData_Control;
	private StoryActionControl StoryAction_Control;
	private StorySelectControl StorySelect_Control;
	private LocalDataControl LocalData_Control;

	// Use this for initialization
	void Start () {
		Story_Control = FindObjectOfType<StoryControl> ();
		StoryData_Control = FindObjectOfType<StoryDataControl> ();
		StoryAction_Control = FindObjectOfType<StoryActionControl> ();
		StorySelect_Control = FindObjectOfType<StorySelectControl> ();
		LocalData_Control = FindObjectOfType<LocalDataControl> ();
		BackGround_Img.sprite = StoryData_Control.GetStoryBackground (Story_Control.StoryPlayer_Data.Story_Data [0].Background);
		JumpLine (0);
	}

	/// <summary>
	/// A tap: the next line, unless a choice is waiting.
	/// </summary>
	public void NextLine() {
		if (!IsWait) {
			JumpLine (Line_Index + 1);
		}
	}

	/// <summary>
	/// Shows the line, hands on its action and its choice. Past the last line the story is saved,
	/// except the all-over story, and Main comes back.
	/// </summary>
	public void JumpLine(int _Index) {
		StoryPlayerData _Data = Story_Control.StoryPlayer_Data;
		IsWait = false;
		if (_Index >= _Data.Story_Data.Count) {
			IsWait = true;
			if (!_Data.IsAllOver) {
				LocalData_Control.SaveStoryData (_Data);
			}
			StoryAction_Control.BackMain ();
			return;
		}
		Line_Index = _Index;
		StoryDataClass _Line = _Data.Story_Data [_Index];
		Story_txt.text = _Line.Text;
		if (_Line.Action > -1) {
			StoryAction_Control.StoryAction (_Line.Action);
		}
		if (!string.IsNullOrEmpty (_Line.selectA)) {
			IsWait = true;
			StorySelect_Control.ShowSelect (_Line);
		}
	}

	public Sprite GetBackGround() {
		return StoryData_Control.GetStoryBackground (Story_Control.StoryPlayer_Data.Story_Data [Line_Index].Background);
	}
}
