/*
 * Keeps the work scene's guests. Update spawns one every SpawnTime seconds while fewer than MaxNum
 * exist, and each new guest is registered with GuestPool as well as with this list. RemoveGuest
 * drops and destroys a served guest, and SaveTempGuestData turns the current guests into
 * WorkGuestData for saving.
 */
using UnityEngine;
using System.Collections.Generic;

public class GuestControl : MonoBehaviour {

	public const int SpecialType = 3;
	public int MaxNum = 20;
	public int WaveNum = 5;
	public float SpawnTime = 5f;
	private float Timer = 0;
	private int Guest_Index = 0;

	private List<GuestClass> Guest_List = new List<GuestClass> ();
	private GuestPool Guest_Pool;

	public int CurrentNum {
		get { return Guest_List.Count; }
	}

	// The guests kept when the player left come back.
	void Start () {
		// Guest_Pool has to be found first, because AddGuest hands each restored guest to it.
		Guest_Pool = FindObjectOfType<GuestPool> ();
		foreach (WorkGuestData _Data in FindObjectOfType<LocalDataControl> ().TempGuestList) {
			// Positions come back through float.Parse, matching the plain ToString used in
			// SaveTempGuestData. Restored guests bypass the MaxNum check.
			AddGuest (_Data.Type).transform.position = new Vector3 (float.Parse (_Data.Pos_X), float.Parse (_Data.Pos_Y), float.Parse (_Data.Pos_Z));
		}
	}

	void Update () {
		Timer += Time.deltaTime;
		if (Timer >= SpawnTime) {
			Timer = 0;
			SpawnGuest ();
		}
	}

	public void SpawnGuest() {
		if (CurrentNum < MaxNum) {
			// Random.Range with ints excludes its upper bound, so spawned guests are types 0 to 2.
			// SpecialType 3 comes only through a direct AddGuest call.
			AddGuest (Random.Range (0, SpecialType));
		}
	}

	public void SpawnWaveGuest() {
		for (int i = 0; i < WaveNum; i++) {
			SpawnGuest ();
		}
	}

	public GuestClass AddGuest(int _Type) {
		GameObject _Obj = new GameObject ("Guest_" + Guest_Index++);
		_Obj.transform.position = new Vector3 (Random.Range (-2f, 2f), Random.Range (-3f, 0f), 0);
		GuestClass _Guest = _Obj.AddComponent<GuestClass> ();
		_Guest.Type = _Type;
		Guest_List.Add (_Guest);
		Guest_Pool.SetGuestToList (_Guest);
		return _Guest;
	}

	public void RemoveGuest(GuestClass _Guest) {
		Guest_List.Remove (_Guest);
		Destroy (_Guest.gameObject);
	}

	public List<WorkGuestData> SaveTempGuestData() {
		List<WorkGuestData> _List = new List<WorkGuestData> ();
		foreach (GuestClass _Guest in Guest_List) {
			WorkGuestData _Data = new WorkGuestData ();
			_Data.Type = _Guest.Type;
			_Data.Pos_X = _Guest.transform.position.x.ToString ();
			_Data.Pos_Y = _Guest.transform.position.y.ToString ();
			_Data.Pos_Z = _Guest.transform.position.z.ToString ();
			_Data.Stauts = _Guest.Status;
			_List.Add (_Data);
		}
		return _List;
	}
}
