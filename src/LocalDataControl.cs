/*
 * Loads, creates and saves the player's progress in PlayerPrefs as LitJson strings: one player
 * record, five slot records of score, route state, story and event progress, two unlock lists, a
 * guest snapshot and two sound settings. Start finds the story, event and unlock controllers and
 * then runs Init, which needs them to size fresh records. The story, event and score methods
 * change the in-memory records and write the affected slot back under its numbered key.
 * SaveStoryData settles endings and picks the route from the scores. Focus loss and quit write the
 * player record, and in the Work scene they also write the guest list and work time.
 */
using UnityEngine;
using LitJson;
using System;
using System.Collections.Generic;

public class LocalDataControl : MonoBehaviour {
	
	/// <summary>
	/// When set, every PlayerPrefs key is wiped in Start before anything is read, so Init builds
	/// all records fresh.
	/// </summary>
	public bool IsReset;
	/// <summary>
	/// When set, CreatePlayer gives the new player large money and achievement values.
	/// </summary>
	public bool IsTest;

	public StoryDataControl StoryData_Control;
	private EventDataControl EventData_Control;
	private IllustratedDataControl IllustratedData_Control;
	public PlayerData Player_Data = new PlayerData ();
	/// <summary>
	/// Slot 0 holds the shared story line and slots 1 to 4 hold the characters, which is why
	/// character indexes elsewhere are shifted by one, as in beau + 1.
	/// </summary>
	public LocalGameCharacherData[] LocalGameCharacterData_Arr = new LocalGameCharacherData[5];

	public List<LocalIllustratedData> Girl_Illustrated_Data;
	public List<LocalIllustratedData> Guest_Illustrated_Data;

	/// <summary>
	/// Guest snapshot carried between Work scene sessions; it is read at load only when a named
	/// player exists.
	/// </summary>
	public List<WorkGuestData> TempGuestList = new List<WorkGuestData>();

	private string[] NameArr = { "共通", "芽理", "紀羽", "夏實", "修" };

	public int BGM_Stuats;
	public int SE_Stuats;
	public bool IsFirst = false;

	private TextMesh[] Score_debugTxtArr;

	void Start () {
		if (IsReset) {
			PlayerPrefs.DeleteAll();
		}

		// These lookups must run before Init, which reads list sizes from all three controllers.
		IllustratedData_Control = FindObjectOfType<IllustratedDataControl>();
		StoryData_Control = FindObjectOfType<StoryDataControl>();
		EventData_Control = FindObjectOfType<EventDataControl> ();
		Score_debugTxtArr =	GetComponentsInChildren<TextMesh>();
		Init ();
	}

	void Update () {
	}

	private void Init() {
		GetBGMstuats();
		GetSEstuats();
		GetGirlIllustrated_Data ();
		GetGuestIllustrated_Data ();
		// A stored string of one character or less counts as no saved player and marks a first
		// run.
		if (PlayerPrefs.GetString ("PlayerData").Length > 1) {

			string PlayInfoJsonStr = PlayerPrefs.GetString("PlayerData");
			Player_Data = JsonMapper.ToObject<PlayerData>(PlayInfoJsonStr);
			// A record with an empty name is also a first run, so a player counts as established
			// only once CreatePlayer has given a name.
			if (Player_Data.Name.Length > 0) {
				IsFirst = false;
				// An empty work time is replaced with the current stamp before the guest list is
				// read.
				if (Player_Data.WorkTime.Length < 1) {
					SavePlayerWorkTime ();
				}
				GetTempGuestList();
			} else {
				SetFirst();
			}
		} else {
			SetFirst();
		}

		for (int i = 0; i < LocalGameCharacterData_Arr.Length; i++) {
			string _Json = PlayerPrefs.GetString("LocalGameCharacterData_"+i);
			// With no saved slot, a new one gets one story entry per item of the matching story
			// list and one event entry per chapter of the matching event data, all at status 0. It
			// is saved at once.
			if (_Json.Length < 1) {
				LocalGameCharacterData_Arr [i] = new LocalGameCharacherData ();
				LocalGameCharacterData_Arr [i].LocalStoryData_List = new List<LocalStoryData> ();
				// Slots 0 to 4 map in order to the common list and to the A, B, C and D lists.
				int _Loop = 0;
				switch(i) {
				case 0:
					_Loop = StoryData_Control.Common_StoryData_List.Count;
					break;
				case 1:
					_Loop = StoryData_Control.CharacterA_StoryData_List.Count;
					break;
				case 2:
					_Loop = StoryData_Control.CharacterB_StoryData_List.Count;
					break;
				case 3:
					_Loop = StoryData_Control.CharacterC_StoryData_List.Count;
					break;
				case 4:
					_Loop = StoryData_Control.CharacterD_StoryData_List.Count;
					break;
				}
				for(int o = 0; o < _Loop; o++) {
					LocalGameCharacterData_Arr [i].LocalStoryData_List.Add(new LocalStoryData());
					LocalGameCharacterData_Arr [i].LocalStoryData_List[o].CharacterIndex = i;
					LocalGameCharacterData_Arr [i].LocalStoryData_List[o].StoryIndex = o;
					LocalGameCharacterData_Arr [i].LocalStoryData_List[o].Status = 0;
				}

				_Loop = EventData_Control.CharacterEvent_Arr[i].ChapterData_List.Count;
				for(int o = 0; o < _Loop; o++) {
					LocalGameCharacterData_Arr [i].LocalEventData_List.Add(new LocalEventData());
					LocalGameCharacterData_Arr [i].LocalEventData_List[o].CharacterIndex = i;
					LocalGameCharacterData_Arr [i].LocalEventData_List[o].Chapter = o;
					LocalGameCharacterData_Arr [i].LocalEventData_List[o].SelectStatus = 0;
					LocalGameCharacterData_Arr [i].LocalEventData_List[o].OpenStatus = 0;
				}
				// Only the shared slot starts open; the others open through OpenCharacher.
				if (i == 0) {
					LocalGameCharacterData_Arr [0].IsOpen = true;
				}
				string CharacherData =JsonMapper.ToJson(LocalGameCharacterData_Arr[i]);
				PlayerPrefs.SetString("LocalGameCharacterData_"+i, CharacherData);
			} else {
				LocalGameCharacterData_Arr[i] = JsonMapper.ToObject<LocalGameCharacherData>(_Json);
				// Slot 0 is forced open on every load, whatever value was saved.
				LocalGameCharacterData_Arr [0].IsOpen = true;
			}
		}
		// Runs after every slot is loaded and passes each slot's ending state to the event
		// controller.
		for(int i = 0; i < LocalGameCharacterData_Arr.Length; i++) {
			EventData_Control.SetEventResultStatus(i, LocalGameCharacterData_Arr[i].EndIndex);
		}

	}

	public void GetBGMstuats() {
		// GetInt returns 0 for a missing key, so both a new install and a stored 0 pass true to
		// MuteSetting.
		BGM_Stuats = PlayerPrefs.GetInt ("BGM_Stuats");
		FindObjectOfType<BGMControl> ().MuteSetting (BGM_Stuats == 0 ? true : false);
	}

	public void GetSEstuats() {
		SE_Stuats = PlayerPrefs.GetInt ("SE_Stuats");
		FindObjectOfType<AudioControl> ().MuteSetting (SE_Stuats == 0 ? true : false);
	}

	/// <summary>
	/// Only stores the value; the audio controller learns of it when GetBGMstuats runs again.
	/// </summary>
	public void SetBGMstuats(int _Value) {
		BGM_Stuats = _Value;	
		PlayerPrefs.SetInt("BGM_Stuats", BGM_Stuats);
	}

	public void SetSEstuats(int _Value) {
		SE_Stuats = _Value;
		PlayerPrefs.SetInt("SE_Stuats", SE_Stuats);
	}

	public void SetFirst() {
		IsFirst = true;
	}

	/// <summary>
	/// Resets every progress field, sets both sound statuses to 0, stamps the work time with now
	/// and saves the player record. Slot records are left as they are.
	/// </summary>
	public void CreatePlayer(string _name) {
		SetBGMstuats(0);
		SetSEstuats(0);
		Player_Data.Name = _name;
		Player_Data.GirlLevel = 0;
		Player_Data.CharacherIndex = 0;
		Player_Data.StoryIndex = -1;
		Player_Data.Money = 0;
		Player_Data.Achievement = 0;
		if (IsTest) {
			Player_Data.Money = 9999999;
			Player_Data.Achievement = 999999;
		}
		Player_Data.Product = 0;
		Player_Data.WorkTime = DateTimeToStamp(DateTime.Now).ToString ();
		Player_Data.Tutorial_Index = 0;
		Player_Data.EventTutorial_Index = 0;
		Player_Data.IsEnd = 0;
		Player_Data.CharacherOver = 0;
		Player_Data.IsBackTime = 0;
		SavePlayerData ();
	}

	public void ChangeName(string _name) {
		Player_Data.Name = _name;
		SavePlayerData ();
	}

	/// <summary>
	/// Keeps the later of the stored stamp and now, so setting the clock back cannot move the work
	/// time earlier: stored 5000 with now 4800 keeps 5000. A stored string of one character is read
	/// as 0.
	/// </summary>
	public void SavePlayerWorkTime() {
		int _now = DateTimeToStamp(DateTime.Now);
		int _before = 0;
		if (Player_Data.WorkTime.Length > 1) {
			_before = int.Parse(Player_Data.WorkTime);
		}
		Player_Data.WorkTime = (_before < _now ? _now : _before).ToString ();
		SavePlayerData ();
	}

	public void SavePlayerData() {
		string PlayInfoJsonStr = JsonMapper.ToJson(Player_Data);
		PlayerPrefs.SetString("PlayerData", PlayInfoJsonStr);
	}

	/// <summary>
	/// Adds to the character's slot, so index 0 lands in slot 1. Nothing is saved until
	/// SaveCharacherScore or another slot save runs.
	/// </summary>
	public void AddCharacherScore(int _Index, int _Value) {
		LocalGameCharacterData_Arr [_Index + 1].Socre += _Value;


	}



	/// <summary>
	/// Always edits slot 0. "A" gives status 1 and any other name gives 2. A chapter never opened
	/// records the choice with OpenStatus 1. A choice different from the recorded one replaces it
	/// and sets OpenStatus 2, and repeating the recorded choice sets OpenStatus 1. Nothing is saved
	/// here.
	/// </summary>
	public void SetEventSelect(string _SelectName, int _ChapterIndex) {
		int _Status = (_SelectName == "A" ? 1 : 2);
		if (LocalGameCharacterData_Arr [0].LocalEventData_List [_ChapterIndex].OpenStatus == 0) {
			LocalGameCharacterData_Arr [0].LocalEventData_List [_ChapterIndex].SelectStatus = _Status;
			LocalGameCharacterData_Arr [0].LocalEventData_List [_ChapterIndex].OpenStatus = 1;
		}else if (LocalGameCharacterData_Arr [0].LocalEventData_List [_ChapterIndex].SelectStatus != _Status) {
			LocalGameCharacterData_Arr [0].LocalEventData_List [_ChapterIndex].SelectStatus = _Status;
			LocalGameCharacterData_Arr [0].LocalEventData_List [_ChapterIndex].OpenStatus = 2;
		} 
		else {
			LocalGameCharacterData_Arr [0].LocalEventData_List [_ChapterIndex].OpenStatus = 1;
		}
	}

	/// <summary>
	/// Records reaching a story entry and decides what follows. A story index below the last one of
	/// the slot's list is a mid-route step; the last entry, or any higher index, finishes that
	/// list.
	/// </summary>
	public void SaveStoryData(StoryPlayerData StoryPlayer_Data) {
		int _Ch_Index  = StoryPlayer_Data.Character_Index;
		int _Story_Index  = StoryPlayer_Data.Story_Index;
		bool _IsNext = true;
		switch (_Ch_Index) {
		case 0:
			if(_Story_Index < StoryData_Control.Common_StoryData_List.Count - 1) {
				_IsNext = true;
			}else {
				_IsNext = false;
			}
			break;
		case 1:
			if(_Story_Index < StoryData_Control.CharacterA_StoryData_List.Count - 1) {
				_IsNext = true;
			}else {
				_IsNext = false;
			}
			break;
		case 2:
			if(_Story_Index < StoryData_Control.CharacterB_StoryData_List.Count - 1) {
				_IsNext = true;
			}else {
				_IsNext = false;
			}
			break;
		case 3:
			if(_Story_Index < StoryData_Control.CharacterC_StoryData_List.Count - 1) {
				_IsNext = true;
			}else {
				_IsNext = false;
			}
			break;
		case 4:
			if(_Story_Index < StoryData_Control.CharacterD_StoryData_List.Count - 1) {
				_IsNext = true;
			}else {
				_IsNext = false;
			}
			break;
		}

		// GirlLevel follows the chapter, clamped to 0..7, and the girl unlock entry with that
		// number opens. For slot 4, GirlLevel is set to 8 only after that unlock.
		Player_Data.GirlLevel = StoryPlayer_Data.Chapter;
		Player_Data.GirlLevel = Mathf.Clamp(Player_Data.GirlLevel, 0, 7);
		OpenIllustrated (1, Player_Data.GirlLevel);

		if(_Ch_Index == 4) {
			Player_Data.GirlLevel = 8;
		}
		if (!_IsNext) {
			// Finishing the shared line chooses a character route from the scores and opens it.
			if(_Ch_Index == 0) {
				ComputeCharactherSocre();
			}else {
				// Finishing a character route opens that route's extra unlock entries and then
				// settles the ending.
				if(_Ch_Index == 2) {
					OpenIllustrated(1, 8);
					OpenIllustrated(1, 9);
				}else if(_Ch_Index == 3) {
					OpenIllustrated(1, 10);
					OpenIllustrated(1, 11);
				}else if(_Ch_Index == 4) {
					OpenIllustrated(1, 12);
					OpenIllustrated(1, 13);
					OpenIllustrated(1, 14);
					// Slot 4 is marked with both endings at once, so the checks below leave it at
					// 3.
					LocalGameCharacterData_Arr[_Ch_Index].EndIndex = 3;
				}
				// EndIndex works as two flags: 1 for the ending with a positive score, 2 for the
				// other, 3 for both. For example, EndIndex 2 with score 4 gives 3 and IsEnd 1, and
				// EndIndex 0 with score 0 gives 2 and IsEnd 2.
				if(LocalGameCharacterData_Arr[_Ch_Index].Socre > 0) {
					Player_Data.IsEnd = 1;
					if(LocalGameCharacterData_Arr[_Ch_Index].EndIndex == 0) {
						LocalGameCharacterData_Arr[_Ch_Index].EndIndex = 1;
					}else if(LocalGameCharacterData_Arr[_Ch_Index].EndIndex == 2) {
						LocalGameCharacterData_Arr[_Ch_Index].EndIndex = 3;
					}
				}else {
					Player_Data.IsEnd = 2;
					if(LocalGameCharacterData_Arr[_Ch_Index].EndIndex == 0) {
						LocalGameCharacterData_Arr[_Ch_Index].EndIndex = 2;
					}else if(LocalGameCharacterData_Arr[_Ch_Index].EndIndex == 1) {
						LocalGameCharacterData_Arr[_Ch_Index].EndIndex = 3;
					}
				}

				// Flag left in PlayerPrefs for other code to read; nothing in this class clears
				// it.
				PlayerPrefs.SetInt("IsEvent", 1);

				SavePlayerData();
			}

		} else {
			// Mid-route, so the current position is kept as the place to resume.
			Player_Data.CharacherIndex = StoryPlayer_Data.Character_Index;
			Player_Data.StoryIndex = StoryPlayer_Data.Story_Index;
		}

		Player_Data.Chapter = StoryPlayer_Data.Chapter;
		SavePlayerData();
		// The reached story entry is marked seen, and the whole slot is written back under its
		// numbered key.
		LocalGameCharacterData_Arr[StoryPlayer_Data.Character_Index].LocalStoryData_List[StoryPlayer_Data.Story_Index].Status = 1;
			
		string CharacherData =JsonMapper.ToJson(LocalGameCharacterData_Arr[StoryPlayer_Data.Character_Index]);
		PlayerPrefs.SetString("LocalGameCharacterData_"+StoryPlayer_Data.Character_Index, CharacherData);

		// CharacherOver is raised after the player record was saved above, so the new count is
		// stored only by the next SavePlayerData. IsEnd is not cleared here, so each later call
		// while it is above 0 raises the count again.
		if (Player_Data.IsEnd > 0) {
			Player_Data.CharacherOver++;
			if(Player_Data.CharacherOver > 1) {
				if(PlayerPrefs.GetInt("OneStoryOver") < 1) {
					PlayerPrefs.SetInt("OneStoryOver", 1);
				}
				// AllStoryOver is set only when every character slot has reached both endings.
				if(IsAllStoryOver () && PlayerPrefs.GetInt("AllStoryOver") < 1) {
					PlayerPrefs.SetInt("AllStoryOver", 1);
				}
			}
		}

	}

	/// <summary>
	/// Picks the slot among 1 to 3 whose score is strictly above both others; a tie for the top
	/// sends the route to slot 4. For example, scores 6, 6, 2 give slot 4, and 3, 7, 1 give slot 2.
	/// The route then starts from its beginning, with StoryIndex -1.
	/// </summary>
	public void ComputeCharactherSocre() {
		int _Index;
		if (LocalGameCharacterData_Arr [1].Socre > LocalGameCharacterData_Arr [2].Socre 
		    &&  LocalGameCharacterData_Arr [1].Socre > LocalGameCharacterData_Arr [3].Socre) {
			_Index = 1;
		}else if(LocalGameCharacterData_Arr [2].Socre > LocalGameCharacterData_Arr [1].Socre 
		         &&  LocalGameCharacterData_Arr [2].Socre > LocalGameCharacterData_Arr [3].Socre) {
			_Index = 2;
		}else if(LocalGameCharacterData_Arr [3].Socre > LocalGameCharacterData_Arr [1].Socre 
		         &&  LocalGameCharacterData_Arr [3].Socre > LocalGameCharacterData_Arr [2].Socre) {
			_Index = 3;
		}
		else{
			_Index = 4;
		}
		Player_Data.CharacherIndex =_Index;
		Player_Data.StoryIndex = -1;
		OpenCharacher (_Index);
	}

	/// <summary>
	/// Choice Index 0 maps to status 1 and anything else to 2, with the same OpenStatus rule as
	/// SetEventSelect, on the current slot. Points go to slot beau + 1 when beau is 0 or more.
	/// </summary>
	public void SaveEventData(SelectClass _Data, StoryPlayerData StoryPlayer_Data) {
		int _Status = (_Data.Index == 0 ? 1 : 2);
		if (LocalGameCharacterData_Arr [StoryPlayer_Data.Character_Index].LocalEventData_List [StoryPlayer_Data.SelectEventIndex].OpenStatus == 0) {
			LocalGameCharacterData_Arr [StoryPlayer_Data.Character_Index].LocalEventData_List [StoryPlayer_Data.SelectEventIndex].SelectStatus = _Status;
			LocalGameCharacterData_Arr [StoryPlayer_Data.Character_Index].LocalEventData_List [StoryPlayer_Data.SelectEventIndex].OpenStatus = 1;
		}else if (LocalGameCharacterData_Arr [StoryPlayer_Data.Character_Index].LocalEventData_List [StoryPlayer_Data.SelectEventIndex].SelectStatus != _Status) {
			LocalGameCharacterData_Arr [StoryPlayer_Data.Character_Index].LocalEventData_List [StoryPlayer_Data.SelectEventIndex].SelectStatus = _Status;
			LocalGameCharacterData_Arr [StoryPlayer_Data.Character_Index].LocalEventData_List [StoryPlayer_Data.SelectEventIndex].OpenStatus = 2;
		} 
		else {
			LocalGameCharacterData_Arr [StoryPlayer_Data.Character_Index].LocalEventData_List [StoryPlayer_Data.SelectEventIndex].OpenStatus = 1;
		}
		if (_Data.beau > -1) {
			LocalGameCharacterData_Arr [_Data.beau + 1].Socre += _Data.Point;
		}

		// Writes the slot numbered beau + 1 and the current slot, once if they are the same.
		if (_Data.beau + 1 == StoryPlayer_Data.Character_Index) {
			// With beau at -1 the target is slot 0, so when the current slot is also 0 only one
			// write happens.
			string CharacherData =JsonMapper.ToJson(LocalGameCharacterData_Arr [_Data.beau + 1]);
			PlayerPrefs.SetString("LocalGameCharacterData_"+(_Data.beau + 1), CharacherData);
		} else {
			string CharacherData = JsonMapper.ToJson (LocalGameCharacterData_Arr [_Data.beau + 1]);
			PlayerPrefs.SetString ("LocalGameCharacterData_" + (_Data.beau + 1), CharacherData);
			CharacherData = JsonMapper.ToJson (LocalGameCharacterData_Arr [StoryPlayer_Data.Character_Index]);
			PlayerPrefs.SetString ("LocalGameCharacterData_" + StoryPlayer_Data.Character_Index, CharacherData);
		}
	}

	/// <summary>
	/// Opens the chosen slot, then zeroes every slot's score and saves all five, so the next tally
	/// starts from nothing.
	/// </summary>
	public void OpenCharacher(int _CharacherIndex) {
		LocalGameCharacterData_Arr [_CharacherIndex].IsOpen = true;

		for (int i = 0; i < LocalGameCharacterData_Arr.Length; i++) {
			LocalGameCharacterData_Arr[i].Socre = 0;
			string CharacherData =JsonMapper.ToJson(LocalGameCharacterData_Arr[i]);
			PlayerPrefs.SetString("LocalGameCharacterData_"+i, CharacherData);
		}
	}

	/// <summary>
	/// Writes every slot as it stands in memory, including scores added by AddCharacherScore.
	/// </summary>
	public void SaveCharacherScore() {
		for(int i = 0; i < LocalGameCharacterData_Arr.Length; i++) {
			string CharacherData =JsonMapper.ToJson(LocalGameCharacterData_Arr[i]);
			PlayerPrefs.SetString("LocalGameCharacterData_"+i, CharacherData);
		}
	}

	/// <summary>
	/// Zeroes the scores in memory only; nothing is written until a slot is saved.
	/// </summary>
	public void ResetCharacherScore() {
		for(int i = 0; i < LocalGameCharacterData_Arr.Length; i++) {
			LocalGameCharacterData_Arr[i].Socre = 0;
		}
	}	

	/// <summary>
	/// In the Work scene, regaining focus makes WorkTimeDataControl read the time again, and losing
	/// focus stores the guest list and work time. In other scenes, every focus change saves the
	/// player record.
	/// </summary>
	private void OnApplicationFocus(bool hasFocus)  {
		if (Application.loadedLevelName == "Work") {
			if (hasFocus) {
				WorkTimeDataControl _WorkControl = FindObjectOfType<WorkTimeDataControl> ();
				_WorkControl.GetCurrentTime ();
			} else {
				SaveTempGuestList ();
				SavePlayerWorkTime ();
			}
		} else {
			SavePlayerData ();
		}
	}

	private void OnApplicationQuit() {
		if (Application.loadedLevelName == "Work") {
			SaveTempGuestList ();
			SavePlayerWorkTime ();
		} else {
			SavePlayerData ();
		}
	}

	/// <summary>
	/// An empty stored string leaves the current in-memory list in place.
	/// </summary>
	private void GetTempGuestList() {
		string _Json = PlayerPrefs.GetString ("TempGuestList");
		if (_Json.Length > 0) {
			TempGuestList = JsonMapper.ToObject<List<WorkGuestData>> (_Json);
		}
	}

	/// <summary>
	/// Takes a new snapshot from the scene's GuestControl before saving, so that object has to be
	/// present.
	/// </summary>
	public void SaveTempGuestList() {
		GuestControl _Guest_Control = FindObjectOfType<GuestControl> ();
		TempGuestList = _Guest_Control.SaveTempGuestData ();
		string _Json = JsonMapper.ToJson (TempGuestList);
		PlayerPrefs.SetString ("TempGuestList", _Json);
	}

	/// <summary>
	/// GetTempGuestList treats the stored empty string as nothing saved.
	/// </summary>
	public void CleanTempGuestList() {
		string _Json = string.Empty;
		PlayerPrefs.SetString ("TempGuestList", _Json);
	}

	/// <summary>
	/// Counts the seconds from the start of 1970, converted to local time, up to the given time;
	/// the int cast drops the fractional part.
	/// </summary>
	public int DateTimeToStamp(DateTime time)   
	{
		DateTime d = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1)); 
		int t = (int)(time - d).TotalSeconds;   
		return t;
	}

	public void AddMoney(int _Value) {
		Player_Data.Money += _Value;
		SavePlayerData ();
	}

	public void AddAchievement(int _Value) {
		Player_Data.Achievement += _Value;
		SavePlayerData ();
	}

	/// <summary>
	/// Loads the saved list, or builds one locked entry per item of the controller's girl list. A
	/// fresh list is saved only once OpenIllustrated changes it.
	/// </summary>
	private void GetGirlIllustrated_Data() {
		if (PlayerPrefs.GetString ("Girl_Illustrated_Data").Length > 0) {
			Girl_Illustrated_Data = JsonMapper.ToObject<List<LocalIllustratedData>> (PlayerPrefs.GetString ("Girl_Illustrated_Data"));
		} else {
			Girl_Illustrated_Data = new List<LocalIllustratedData>();
			int _Loop = IllustratedData_Control.Girl_IllustratedData_List.Count;
			for(int i = 0; i < _Loop; i++) {
				LocalIllustratedData _localData = new LocalIllustratedData();
				_localData.Index = i;
				_localData.Status = 0;
				Girl_Illustrated_Data.Add(_localData);
			}
		}
	}

	private void SaveGirlIllustrated_Data() {
		string _Json = JsonMapper.ToJson (Girl_Illustrated_Data);
		PlayerPrefs.SetString ("Girl_Illustrated_Data", _Json);
	}

	/// <summary>
	/// Clears the selection of every event from the given chapter to the end and keeps OpenStatus.
	/// The slot is written after each change.
	/// </summary>
	public void CleanCharacterEventData(int _Ch_Index, int _Chapter_Index) {
		for(int i = _Chapter_Index; i < LocalGameCharacterData_Arr[_Ch_Index].LocalEventData_List.Count; i++) {
			LocalGameCharacterData_Arr[_Ch_Index].LocalEventData_List[i].SelectStatus = 0;
			string _Json = JsonMapper.ToJson(LocalGameCharacterData_Arr[_Ch_Index]);
			PlayerPrefs.SetString("LocalGameCharacterData_"+_Ch_Index, _Json);
		}
	}

	private void GetGuestIllustrated_Data() {
		if (PlayerPrefs.GetString ("Guest_Illustrated_Data").Length > 0) {
			Guest_Illustrated_Data = JsonMapper.ToObject<List<LocalIllustratedData>> (PlayerPrefs.GetString ("Guest_Illustrated_Data"));
		} else {
			Guest_Illustrated_Data = new List<LocalIllustratedData>();
			int _Loop = IllustratedData_Control.Guest_IllustratedData_List.Count;
			for(int i = 0; i < _Loop; i++) {
				LocalIllustratedData _localData = new LocalIllustratedData();
				_localData.Index = i;
				_localData.Status = 0;
				Guest_Illustrated_Data.Add(_localData);
			}
		}
	}

	private void SaveGuestIllustrated_Data() {
		string _Json = JsonMapper.ToJson (Guest_Illustrated_Data);
		PlayerPrefs.SetString ("Guest_Illustrated_Data", _Json);
	}

	/// <summary>
	/// Type 0 is the guest list and 1 the girl list. Indexes past the end are ignored, and a write
	/// happens only when an entry goes from locked to open.
	/// </summary>
	public void OpenIllustrated(int _Type, int _Index) {
		switch (_Type) {
		case 0:
			if(_Index > Guest_Illustrated_Data.Count - 1) {
				return;
			}
			if(Guest_Illustrated_Data[_Index].Status == 0) {
				Guest_Illustrated_Data[_Index].Status = 1;
				SaveGuestIllustrated_Data();
			}
			break;
		case 1:
			if(_Index > Girl_Illustrated_Data.Count - 1) {
				return;
			}
			if(Girl_Illustrated_Data[_Index].Status == 0) {
				Girl_Illustrated_Data[_Index].Status = 1;
				SaveGirlIllustrated_Data();
			}
			break;
		}
	}

	/// <summary>
	/// Slot 0 is skipped; the result is true only when slots 1 to 4 all have EndIndex 3 or more.
	/// </summary>
	public bool IsAllStoryOver () {
		bool result = true;

		for(int i = 1; i < LocalGameCharacterData_Arr.Length; i++) {
			if(LocalGameCharacterData_Arr[i].EndIndex < 3) {
				result = false;
				break;
			}
		}
		return result;
	}

	/// <summary>
	/// Resets route progress, scores, the guest list and the event selections of slots 0 to 3. It
	/// keeps name, money, achievements, unlocks, endings and open routes, and sets IsBackTime to 1.
	/// It then destroys the object that SingletonObject keeps across scenes and loads Logo.
	/// </summary>
	public void ReplayGame() {
		Player_Data.CharacherIndex = 0;
		Player_Data.StoryIndex = -1;
		Player_Data.Chapter = 0;
		Player_Data.GirlLevel = 0;
		Player_Data.IsEnd = 0;
		Player_Data.CharacherOver = 0;
		Player_Data.IsBackTime = 1;
		CleanTempGuestList ();
		ResetCharacherScore ();
		for (int i = 0; i < 4; i++) {
			CleanCharacterEventData(i ,0);
		}
		SavePlayerData ();
		SingletonObject _Singleton = FindObjectOfType<SingletonObject> ();
		Destroy (_Singleton.gameObject);
		Application.LoadLevel ("Logo");
	}
}

/// <summary>
/// StoryIndex -1 means no story reached in the current route. WorkTime is a DateTimeToStamp value
/// kept as a string. IsEnd is 0 while playing and 1 or 2 after a route ending.
/// </summary>
[Serializable]
public class PlayerData {
	public string Name = string.Empty;
	public int GirlLevel = 0;
	public int Chapter = 0;
	public int CharacherIndex = 0;
	public int StoryIndex = -1;
	public int Money = 0;
	public int Achievement = 0;
	public int Product = 0;
	public string WorkTime = "0";
	public int Tutorial_Index = 0;
	public int EventTutorial_Index = 0;
	public int IsEnd;
	public int CharacherOver;
	public int IsBackTime;
}

[Serializable]
public class WorkGuestData {
	public int Type;
	public string Pos_X;
	public string Pos_Y;
	public string Pos_Z;
	public int Stauts;
}

/// <summary>
/// SelectStatus is 0 for none, 1 for the first choice and 2 for the second. OpenStatus is 0 when
/// never chosen, 1 when chosen and 2 when changed from an earlier choice.
/// </summary>
[Serializable]
public class LocalEventData {
	public int CharacterIndex;
	public int Chapter;
	public int SelectStatus;
	public int OpenStatus;
}

[Serializable]
public class LocalGameCharacherData {
	public int Socre;
	public bool IsOpen;
	/// <summary>
	/// Two flags: 1 and 2 mark the route's two endings, and 3 means both were reached.
	/// </summary>
	public int EndIndex;
	public List<LocalStoryData> LocalStoryData_List = new List<LocalStoryData>();
	public List<LocalEventData> LocalEventData_List = new List<LocalEventData>();
}

[Serializable]
public class LocalIllustratedData {
	public int Index;
	public int Status;
}

[Serializable]
public class LocalStoryData {
	public int CharacterIndex;
	public int StoryIndex;
	public int Status;
}
