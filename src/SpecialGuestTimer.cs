using UnityEngine;

public class SpecialGuestTimer : MonoBehaviour {

	/// <summary>
	/// True while the special guest waits to be served.
	/// </summary>
	public bool IsSpwan = false;
	public float SpwanTime = 300f;
	public float Timer = 0;

	// Counts only while the player works.
	void Update () {
		if (IsSpwan || Application.loadedLevelName != "Work") {
			return;
		}
		Timer += Time.deltaTime;
		if (Timer >= SpwanTime) {
			Timer = 0;
			IsSpwan = true;
			FindObjectOfType<GuestControl> ().AddGuest (GuestControl.SpecialType);
		}
	}
}
