using UnityEngine;
using System.Collections.Generic;

public class GuestPool : MonoBehaviour {

	private List<GuestClass> Guest_List = new List<GuestClass> ();

	public void SetGuestToList(GuestClass _Guest) {
		Guest_List.Add (_Guest);
	}

	/// <summary>
	/// The next guest still waiting, in the order they came, or null.
	/// </summary>
	public GameObject GetGuestToList() {
		while (Guest_List.Count > 0) {
			GuestClass _Guest = Guest_List [0];
			Guest_List.RemoveAt (0);
			if (_Guest.Status == 0) {
				return _Guest.gameObject;
			}
		}
		return null;
	}
}
