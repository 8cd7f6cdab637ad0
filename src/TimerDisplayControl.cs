using UnityEngine;
using UnityEngine.UI;

public class TimerDisplayControl : MonoBehaviour {

	public Text[] Timer_txt_Arr;
	private float[] Timer_Arr;

	void Awake () {
		Timer_Arr = new float[Timer_txt_Arr.Length];
	}

	void Update () {
		for (int i = 0; i < Timer_Arr.Length; i++) {
			if (Timer_Arr [i] > 0) {
				Timer_Arr [i] -= Time.deltaTime;
				ShowTime (i);
			}
		}
	}

	/// <summary>
	/// Shows the seconds counting down as mm:ss on the text of that type.
	/// </summary>
	public void setTimerDisplay(int _Type, float _Seconds) {
		Timer_Arr [_Type] = _Seconds;
		ShowTime (_Type);
	}

	private void ShowTime(int _Type) {
		int _Seconds = Mathf.Clamp ((int)Timer_Arr [_Type], 0, int.MaxValue);
		Timer_txt_Arr [_Type].text = string.Format ("{0:00}:{1:00}", _Seconds / 60, _Seconds % 60);
	}
}
