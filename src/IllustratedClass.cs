/*
 * A gallery cell. SetData stores an entry, its type and the data control, and fills in the icon
 * and name. ShowPicture, wired to the cell's button, uses those stored values to fill the shared
 * picture and explanation and then reveals the picture.
 */
using UnityEngine;
using UnityEngine.UI;

public class IllustratedClass : MonoBehaviour {

	public Image Icon_Img;
	public Text Name_txt;
	public Image Picture_Img;
	public Text Explanation_txt;

	private IllustratedDataClass Illustrated_Data;
	private string Type;
	private IllustratedDataControl IllustratedData_Control;

	public void SetData(IllustratedDataClass _Data, string _Type, IllustratedDataControl _Control) {
		Illustrated_Data = _Data;
		Type = _Type;
		IllustratedData_Control = _Control;
		Icon_Img.sprite = _Control.GetIcon (_Type, _Data.ID);
		Name_txt.text = _Data.Name;
	}

	/// <summary>
	/// A tap on the cell shows the entry's picture and explanation.
	/// </summary>
	public void ShowPicture() {
		// SetData must run first, since the control and the entry used here are only stored there.
		Picture_Img.sprite = IllustratedData_Control.GetPicture (Type, Illustrated_Data.ID);
		Explanation_txt.text = Illustrated_Data.Explanation;
		Picture_Img.gameObject.SetActive (true);
	}
}
