/*
 * Each time the object is enabled, its Text shows "修" if the fifth local character entry is open,
 * and "?" if it is not.
 */
using UnityEngine;
using UnityEngine.UI;

public class BookMark_D_Display : MonoBehaviour
{
    private Text Name_txt;

    private void OnEnable()
    {
        LocalDataControl _Temp = FindObjectOfType<LocalDataControl>();
        Name_txt = GetComponent<Text>();
        Name_txt.text = _Temp.LocalGameCharacterData_Arr[4].IsOpen ? "修" : "?";
    }
}
