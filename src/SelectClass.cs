/*
 * Holds one choice button's text, beau, points and jump value, copied from either the A or the B
 * fields of a story entry by SetData. A click hands this object to StorySelectControl.
 */
using UnityEngine;
using UnityEngine.UI;

public class SelectClass : MonoBehaviour {
	private StorySelectControl StorySelect_Control;
	public Text Btn_txt;
	public int beau;		//相手
	public int Point;		//点数
	public int Jump;
	public int Index = 0;

	// Use this for initialization
	void Start () {
		StorySelect_Control = FindObjectOfType<StorySelectControl> ();
		Btn_txt = GetComponentInChildren<Text> ();
	}


	public void SetData(StoryDataClass _Data, string Str) {
		Btn_txt.text = Str == "A" ? _Data.selectA : _Data.selectB;
		beau = Str == "A" ? _Data.beauA : _Data.beauB;
		Point = Str == "A" ? _Data.PointA : _Data.PointB;
		Jump = Str == "A" ? _Data.JumpA : _Data.JumpB;
		// Index is 0 for "A" and 1 for any other string; SaveEventData maps these to status 1 and
		// 2.
		Index = Str == "A" ? 0 : 1;
	}

	public void Click() {
		StorySelect_Control.ClickSelect (this);
	}



}
