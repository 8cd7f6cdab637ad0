using UnityEngine;

public class GuestClass : MonoBehaviour {

	public int Type;
	/// <summary>
	/// 0 while the guest waits, 1 once the player serves it.
	/// </summary>
	public int Status = 0;

	void OnMouseDown () {
		PlayerControl Player_Control = FindObjectOfType<PlayerControl> ();
		if (Player_Control.Target == null && Status == 0) {
			Player_Control.AddGuest (this);
		}
	}
}
