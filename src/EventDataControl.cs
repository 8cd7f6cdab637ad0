/*
 * Loads all slots' event data from the TextAsset/Event/EventData JSON in Awake, and lets a slot's
 * ending status be set by its index.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class EventDataControl : MonoBehaviour {

	public CharacterEventData[] CharacterEvent_Arr;

	void Awake () {
		TextAsset _Json = Resources.Load ("TextAsset/Event/EventData") as TextAsset;
		CharacterEvent_Arr = JsonMapper.ToObject<List<CharacterEventData>> (_Json.text).ToArray ();
	}

	/// <summary>
	/// _Ch_Index indexes the array loaded in Awake, so it must be below the number of entries in
	/// the JSON list.
	/// </summary>
	public void SetEventResultStatus(int _Ch_Index, int _EndIndex) {
		CharacterEvent_Arr [_Ch_Index].ResultStatus = _EndIndex;
	}
}

/// <summary>
/// One slot's choice events, one a story, and the slot's ending status.
/// </summary>
[Serializable]
public class CharacterEventData {
	public int ResultStatus;
	public List<EventChapterData> ChapterData_List = new List<EventChapterData> ();
}

[Serializable]
public class EventChapterData {
	public int Chapter;
}
