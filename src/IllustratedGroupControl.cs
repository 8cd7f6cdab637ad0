/*
 * Drives a tabbed illustrated gallery: the bookmark buttons map by position to the tags Girl,
 * Guest and CG, and clicking one highlights it and refills the child IllustratedClass slots for
 * that tag. Start finds the data and local-save components, collects the slots and opens the first
 * tab. Slot i shows entry i of the matching data list. Girl and Guest slots appear only when the
 * saved status at the same index is 1, while CG slots appear for every existing entry.
 */
using UnityEngine;
using UnityEngine.UI;
using System;


public class IllustratedGroupControl : MonoBehaviour {

	public Button[] BookMark_Arr;
	
	private string[] BookMarkTag_Arr = new []{"Girl","Guest","CG"};
	

	
	private LocalDataControl LocalData_Control;
	
	private IllustratedDataControl IllustratedData_Control;
	
	public IllustratedClass[] Illustrated_Arr;
	
	public Sprite[] BookMark_ImageArr;

	// Use this for initialization
	void Start () {
		LocalData_Control = FindObjectOfType<LocalDataControl> ();
		IllustratedData_Control = FindObjectOfType<IllustratedDataControl>();
		Illustrated_Arr = GetComponentsInChildren<IllustratedClass>();
		ClickBookMark(0);
	}
	
	/// <summary>
	/// Resets every button to sprite 0, then gives the chosen one sprite 1. The index must be valid
	/// for both BookMark_Arr and the three-tag array.
	/// </summary>
	public void ClickBookMark(int index){
		for(int i = 0 ; i < BookMark_Arr.Length ; i++){
			BookMark_Arr[i].image.sprite = BookMark_ImageArr[0];
		}
		BookMark_Arr [index].image.sprite = BookMark_ImageArr [1];
		Set_Illustrated_Arr_Data (BookMarkTag_Arr [index]);
	}
	
	public void Set_Illustrated_Arr_Data(string _Type){
		if(_Type == "Girl"){
			// Slots past the data list's count are hidden, so with 10 slots and 6 entries, slots 6
			// to 9 are turned off. The saved status list is read with the same index and needs at
			// least as many entries as the data list.
			for(int i = 0 ; i < Illustrated_Arr.Length ; i++){
				if( i < IllustratedData_Control.Girl_IllustratedData_List.Count ){
					if(LocalData_Control.Girl_Illustrated_Data[i].Status == 1){
						Illustrated_Arr[i].gameObject.SetActive(true);
						Illustrated_Arr[i].SetData(IllustratedData_Control.Girl_IllustratedData_List[i],_Type,IllustratedData_Control);
					}else{
						Illustrated_Arr[i].gameObject.SetActive(false);
					}
				}else{
					Illustrated_Arr[i].gameObject.SetActive(false);
				}
			}
		}else if(_Type == "Guest"){
			for(int i = 0 ; i < Illustrated_Arr.Length ; i++){
				if( i < IllustratedData_Control.Guest_IllustratedData_List.Count ){
					if(LocalData_Control.Guest_Illustrated_Data[i].Status == 1){
						Illustrated_Arr[i].gameObject.SetActive(true);
						Illustrated_Arr[i].SetData(IllustratedData_Control.Guest_IllustratedData_List[i],_Type,IllustratedData_Control);
					}else{
						Illustrated_Arr[i].gameObject.SetActive(false);
					}
				}else{
					Illustrated_Arr[i].gameObject.SetActive(false);
				}
			}
		}else if(_Type == "CG"){
			// CG entries skip the saved status check and show whenever an entry exists at that
			// index.
			for(int i = 0 ; i < Illustrated_Arr.Length ; i++){
				if( i < IllustratedData_Control.CG_IllustratedData_List.Count ){
							Illustrated_Arr[i].gameObject.SetActive(true);
							Illustrated_Arr[i].SetData(IllustratedData_Control.CG_IllustratedData_List[i],_Type,IllustratedData_Control);
				}else{
					Illustrated_Arr[i].gameObject.SetActive(false);
				}
			}
		}
		
	}
}
