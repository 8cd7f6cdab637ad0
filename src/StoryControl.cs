/*
 * Holds the StoryPlayerData that the story scene plays. SetStoryData picks the next story for the
 * player's slot from StoryDataControl's five lists, and SetAllOverStoryData picks the all-over
 * story. Both start from a fresh data object.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryControl : MonoBehaviour {

	public StoryPlayerData StoryPlayer_Data = new StoryPlayerData ();

	/// <summary>
	/// Takes the story after Player_Data.StoryIndex in slot CharacherIndex. Where the slot has no
	/// such story, Story_Data stays empty.
	/// </summary>
	public void SetStoryData() {
		LocalDataControl LocalData_Control = FindObjectOfType<LocalDataControl> ();
		StoryDataControl StoryData_Control = FindObjectOfType<StoryDataControl> ();
		// In slot order, 0 is the common list and 1 to 4 are the four character lists;
		// CharacherIndex picks from this array.
		List<StoryData>[] _Story_Arr = { StoryData_Control.Common_StoryData_List, StoryData_Control.CharacterA_StoryData_List,
			StoryData_Control.CharacterB_StoryData_List, StoryData_Control.CharacterC_StoryData_List, StoryData_Control.CharacterD_StoryData_List };
		int _Ch_Index = LocalData_Control.Player_Data.CharacherIndex;
		// Worked case: StoryIndex 2 in slot 1 gives story 3 of CharacterA's list, which is played
		// only if that list holds at least four stories.
		int _Story_Index = LocalData_Control.Player_Data.StoryIndex + 1;

		StoryPlayer_Data = new StoryPlayerData ();
		StoryPlayer_Data.Character_Index = _Ch_Index;
		StoryPlayer_Data.Story_Index = _Story_Index;
		StoryPlayer_Data.SelectEventIndex = _Story_Index;
		if (_Story_Index < _Story_Arr [_Ch_Index].Count) {
			SetStory (_Story_Arr [_Ch_Index] [_Story_Index]);
		}
	}

	public void SetAllOverStoryData() {
		StoryPlayer_Data = new StoryPlayerData ();
		SetStory (FindObjectOfType<StoryDataControl> ().AllOver_StoryData);
		StoryPlayer_Data.IsAllOver = true;
	}

	private void SetStory(StoryData _Story) {
		StoryPlayer_Data.Story_Data = _Story.StoryData_List;
		StoryPlayer_Data.Price = _Story.Price;
		StoryPlayer_Data.Chapter = _Story.StoryData_List [0].Chapter;
	}
}

public class StoryPlayerData {
	public int Character_Index;
	public int Story_Index;
	public int Chapter;
	public int SelectEventIndex;
	public List<StoryDataClass> Story_Data = new List<StoryDataClass> ();
	public int Price;
	public bool IsAllOver;
}
