using UnityEngine;

public class PlayerControl : MonoBehaviour {

	public GuestClass Target;
	public float Timer = 0;
	public float ServeTime = 0.5f;
	/// <summary>
	/// What a guest of each type pays.
	/// </summary>
	public int[] Pay_Arr = { 10, 20, 30, 100 };

	private LocalDataControl LocalData_Control;
	private GuestControl Guest_Control;

	void Start () {
		LocalData_Control = FindObjectOfType<LocalDataControl> ();
		Guest_Control = FindObjectOfType<GuestControl> ();
	}

	// A served guest pays, opens its gallery entry and leaves.
	void Update () {
		if (Target == null) {
			return;
		}
		Timer += Time.deltaTime;
		if (Timer >= ServeTime) {
			LocalData_Control.AddMoney (Pay_Arr [Target.Type]);
			LocalData_Control.OpenIllustrated (0, Target.Type);
			if (Target.Type == GuestControl.SpecialType) {
				FindObjectOfType<SpecialGuestTimer> ().IsSpwan = false;
			}
			Guest_Control.RemoveGuest (Target);
			Target = null;
		}
	}

	public void AddGuest(GuestClass _Guest) {
		Target = _Guest;
		Target.Status = 1;
		Timer = 0;
	}
}
