using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class StoryDataControl : MonoBehaviour {

	public List<StoryData> Common_StoryData_List = new List<StoryData> ();
	public List<StoryData> CharacterA_StoryData_List = new List<StoryData> ();
	public List<StoryData> CharacterB_StoryData_List = new List<StoryData> ();
	public List<StoryData> CharacterC_StoryData_List = new List<StoryData> ();
	public List<StoryData> CharacterD_StoryData_List = new List<StoryData> ();

	public StoryData AllOver_StoryData;

	void Awake () {
		Common_StoryData_List = LoadStoryData ("Common");
		CharacterA_StoryData_List = LoadStoryData ("CharacterA");
		CharacterB_StoryData_List = LoadStoryData ("CharacterB");
		CharacterC_StoryData_List = LoadStoryData ("CharacterC");
		CharacterD_StoryData_List = LoadStoryData ("CharacterD");
		AllOver_StoryData = LoadStoryData ("AllOver") [0];
	}

	private List<StoryData> LoadStoryData(string _Name) {
		TextAsset _Json = Resources.Load ("TextAsset/Story/" + _Name + "_StoryData") as TextAsset;
		return JsonMapper.ToObject<List<StoryData>> (_Json.text);
	}

	public Sprite GetStoryBackground(string _Name) {
		return Resources.Load<Sprite> ("Image/Story/" + _Name);
	}
}

/// <summary>
/// One story: its lines and the money it costs to play.
/// </summary>
[Serializable]
public class StoryData {
	public int Price;
	public List<StoryDataClass> StoryData_List = new List<StoryDataClass> ();
}

/// <summary>
/// One line of a story. Action -1 is none; a line with selectA is a choice, and Jump is the line
/// that the story goes on at after it.
/// </summary>
[Serializable]
public class StoryDataClass {
	public int Chapter;
	public string Text;
	public string Background;
	public int Action = -1;
	public string selectA;
	public string selectB;
	public int beauA;
	public int beauB;
	public int PointA;
	public int PointB;
	public int JumpA;
	public int JumpB;
}
