/*
 * Loads, in Awake, the talk JSON texts for a common set and four characters, four ending sets, and
 * every girl prefab from Resources. GetTalkData and GetEndTalkData choose a text by character
 * index 0 to 4, parse it into a GirlTalkData list on each call, and return the entry at the given
 * index. The common set has no ending variant.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class MainGirlDataControl : MonoBehaviour {

	private TextAsset Common_GirlTalkData_Json;
	private TextAsset CharacterA_GirlTalkData_Json;
	private TextAsset CharacterB_GirlTalkData_Json;
	private TextAsset CharacterC_GirlTalkData_Json;
	private TextAsset CharacterD_GirlTalkData_Json;

	private TextAsset CharacterA_End_GirlTalkData_Json;
	private TextAsset CharacterB_End_GirlTalkData_Json;
	private TextAsset CharacterC_End_GirlTalkData_Json;
	private TextAsset CharacterD_End_GirlTalkData_Json;

	/// <summary>
	/// Filled by LoadAll in Awake; its order decides which Animator a girl level selects.
	/// </summary>
	public GameObject[] GirlPrefab_Arr;

	void Awake () {

		Common_GirlTalkData_Json = Resources.Load("TextAsset/MainTalk/Common/MainTalkData") as TextAsset;
		CharacterA_GirlTalkData_Json = Resources.Load("TextAsset/MainTalk/CharacterA/MainTalkData") as TextAsset;
		CharacterB_GirlTalkData_Json = Resources.Load("TextAsset/MainTalk/CharacterB/MainTalkData") as TextAsset;
		CharacterC_GirlTalkData_Json = Resources.Load("TextAsset/MainTalk/CharacterC/MainTalkData") as TextAsset;
		CharacterD_GirlTalkData_Json = Resources.Load("TextAsset/MainTalk/CharacterD/MainTalkData") as TextAsset;

		CharacterA_End_GirlTalkData_Json = Resources.Load("TextAsset/MainTalk/CharacterA_End/MainTalkData") as TextAsset;
		CharacterB_End_GirlTalkData_Json = Resources.Load("TextAsset/MainTalk/CharacterB_End/MainTalkData") as TextAsset;
		CharacterC_End_GirlTalkData_Json = Resources.Load("TextAsset/MainTalk/CharacterC_End/MainTalkData") as TextAsset;
		CharacterD_End_GirlTalkData_Json = Resources.Load("TextAsset/MainTalk/CharacterD_End/MainTalkData") as TextAsset;

		GirlPrefab_Arr = Resources.LoadAll<GameObject> ("Prefabs/Main/Girl");

	}

	public GirlTalkData GetTalkData(int _Ch_Index , int _Index){
		GirlTalkData result = null;
		// Starts empty; a character index outside 0 to 4 leaves it empty, and the read below then
		// throws ArgumentOutOfRangeException.
		List<GirlTalkData> List = new List<GirlTalkData> ();
		switch (_Ch_Index){
			case 0:
			List = JsonMapper.ToObject<List<GirlTalkData>> (Common_GirlTalkData_Json .text);
			break;
			case 1:
			List = JsonMapper.ToObject<List<GirlTalkData>> (CharacterA_GirlTalkData_Json .text);
			break;
			case 2:
			List = JsonMapper.ToObject<List<GirlTalkData>> (CharacterB_GirlTalkData_Json .text);
			break;
			case 3:
			List = JsonMapper.ToObject<List<GirlTalkData>> (CharacterC_GirlTalkData_Json .text);
			break;
			case 4:
			List = JsonMapper.ToObject<List<GirlTalkData>> (CharacterD_GirlTalkData_Json .text);
			break;
		}
		// Logs an error for a null element but still returns it.
		if(List[_Index] == null){
			Debug.LogError("沒找到對話資料");
		}

		result = List[_Index];

		return result;
	}

	public GirlTalkData GetEndTalkData(int _Ch_Index , int _Index){
		GirlTalkData result = null;
		List<GirlTalkData> List = new List<GirlTalkData> ();
		switch (_Ch_Index){
			case 0:
			// Index 0 only prints and leaves the list empty, so the read below throws for any
			// _Index.
			print("沒有共通結局,方法使用錯誤");
			break;
			case 1:
			List = JsonMapper.ToObject<List<GirlTalkData>> (CharacterA_End_GirlTalkData_Json .text);
			break;
			case 2:
			List = JsonMapper.ToObject<List<GirlTalkData>> (CharacterB_End_GirlTalkData_Json .text);
			break;
			case 3:
			List = JsonMapper.ToObject<List<GirlTalkData>> (CharacterC_End_GirlTalkData_Json .text);
			break;
			case 4:
			List = JsonMapper.ToObject<List<GirlTalkData>> (CharacterD_End_GirlTalkData_Json .text);
			break;
		}
		if(List[_Index] == null){
			Debug.LogError("沒找到對話資料");
		}

		result = List[_Index];
		
		return result;
	}




}

/// <summary>
/// Record mapped by LitJson. Chapter is carried in the data, but both lookups select entries by
/// list position, not by Chapter.
/// </summary>
[Serializable]
public class GirlTalkData
{
	
	public int Chapter;
	public string TalkDataA;
	public string TalkDataB;
	public string TalkDataC;
}
