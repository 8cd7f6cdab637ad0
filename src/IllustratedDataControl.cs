/*
 * Loads three JSON lists of illustrated entries (Girl, Guest, CG) from Resources in Awake and
 * returns sprites for them by type string and index. Icons and the Girl and Guest pictures come
 * from Resources paths built from the index. CG pictures instead pass the CG entry's Picture field
 * to StoryDataControl.GetStoryBackground. The lists and the StoryDataControl reference are filled
 * in Awake, so GetPicture for CG depends on this object having awoken.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;
using System;

public class IllustratedDataControl : MonoBehaviour {

	public TextAsset Girl_Illustrated_Json;

	public TextAsset Guest_Illustrated_Json;

	public TextAsset CG_Illustrated_Json;

	public List<IllustratedDataClass> Girl_IllustratedData_List = new List<IllustratedDataClass> ();

	public List<IllustratedDataClass> Guest_IllustratedData_List = new List<IllustratedDataClass> ();

	public List<IllustratedDataClass> CG_IllustratedData_List = new List<IllustratedDataClass> ();

	private StoryDataControl StoryData_Control;


	void Awake () {

		StoryData_Control = FindObjectOfType<StoryDataControl>();
		
		Girl_Illustrated_Json = Resources.Load("TextAsset/Illustrated/Girl_IllustratedData") as TextAsset;
		Girl_IllustratedData_List = JsonMapper.ToObject<List<IllustratedDataClass>> (Girl_Illustrated_Json.text);

		Guest_Illustrated_Json = Resources.Load("TextAsset/Illustrated/Guest_IllustratedData") as TextAsset;
		Guest_IllustratedData_List = JsonMapper.ToObject<List<IllustratedDataClass>> (Guest_Illustrated_Json.text);
		
		CG_Illustrated_Json = Resources.Load("TextAsset/Illustrated/CG_IllustratedData") as TextAsset;
		CG_IllustratedData_List = JsonMapper.ToObject<List<IllustratedDataClass>> (CG_Illustrated_Json.text);
	}

	/// <summary>
	/// Builds a Resources path such as Image/Girl_Icon/Icon_3 for type Girl and index 3. A type
	/// other than the three tags returns null, as does a path with no matching sprite.
	/// </summary>
	public Sprite GetIcon(string _type , int _Index){
		Sprite result = null;
		switch(_type){
			case "Girl":
			result = Resources.Load<Sprite>("Image/Girl_Icon/Icon_"+_Index);
			break;
			case "Guest":
			result = Resources.Load<Sprite>("Image/Guest_Icon/Icon_"+_Index);
			break;
			case "CG":
			result =  Resources.Load<Sprite>("Image/CG_Icon/Icon_"+_Index);
			break;
		}
		return result;
	}

	public Sprite GetPicture(string _type, int _Index){
		Sprite result = null;
		switch(_type){
			case "Girl":
			result = Resources.Load<Sprite>("Image/Girl/Picture_"+_Index);
			break;
			case "Guest":
			result = Resources.Load<Sprite>("Image/Guest/Picture_"+_Index);
			break;
			case "CG":
			// For CG the index selects an entry of CG_IllustratedData_List, so it must lie within
			// that list's count. Its Picture string goes to the story background lookup rather
			// than being used as a path here.
			result = StoryData_Control.GetStoryBackground(CG_IllustratedData_List[_Index].Picture);
			break;
		}
		return result;
	}
	



}

/// <summary>
/// Plain record filled by LitJson from the JSON arrays; a field is populated only when a JSON key
/// has the same name.
/// </summary>
[Serializable]
public class IllustratedDataClass
{	
	public int ID;
	public string Name;
	public string Explanation;
	public string Icon;
	public string Picture;
}
