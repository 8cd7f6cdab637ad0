using UnityEngine;
using System;

public class WorkTimeDataControl : MonoBehaviour {

	void Start () {
		GetCurrentTime ();
	}

	/// <summary>
	/// The guests that would have come since Player_Data.WorkTime, the time away from work,
	/// arrive, up to the limit.
	/// </summary>
	public void GetCurrentTime() {
		LocalDataControl LocalData_Control = FindObjectOfType<LocalDataControl> ();
		GuestControl Guest_Control = FindObjectOfType<GuestControl> ();
		int _Seconds = LocalData_Control.DateTimeToStamp (DateTime.Now) - int.Parse (LocalData_Control.Player_Data.WorkTime);
		int _Num = (int)(_Seconds / Guest_Control.SpawnTime);
		for (int i = 0; i < _Num && Guest_Control.CurrentNum < Guest_Control.MaxNum; i++) {
			Guest_Control.SpawnGuest ();
		}
	}
}
