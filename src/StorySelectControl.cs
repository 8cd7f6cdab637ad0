/*
 * Shows a story choice on the two SelectClass buttons and handles the pick. ClickSelect saves the
 * event through LocalDataControl, hides both buttons and resumes StoryPlayer at the chosen line.
 */
using UnityEngine;

public class StorySelectControl : MonoBehaviour {

	public SelectClass[] Select_Arr;
	private StoryControl Story_Control;
	private StoryPlayer Story_Player;
	private LocalDataControl LocalData_Control;

	// Use this for initialization
	void Start () {
		Story_Control = FindObjectOfType<StoryControl> ();
		Story_Player = FindObjectOfType<StoryPlayer> ();
		LocalData_Control = FindObjectOfType<LocalDataControl> ();
	}

	public void ShowSelect(StoryDataClass _Data) {
		// Select_Arr must hold at least two entries: entry 0 takes side A and entry 1 takes side
		// B.
		Select_Arr [0].SetData (_Data, "A");
		Select_Arr [1].SetData (_Data, "B");
		SetSelectActive (true);
	}

	public void ClickSelect(SelectClass _Select) {
		LocalData_Control.SaveEventData (_Select, Story_Control.StoryPlayer_Data);
		SetSelectActive (false);
		Story_Player.JumpLine (_Select.Jump);
	}

	private void SetSelectActive(bool _IsActive) {
		foreach (SelectClass _Select in Select_Arr) {
			_Select.gameObject.SetActive (_IsActive);
		}
	}
}
