using UnityEngine;

public class WorkBuffTimer : MonoBehaviour {

	/// <summary>
	/// Seconds left of the running buff, 0 while none runs.
	/// </summary>
	public float Workbuff = 0;
	public int PublicityPoint = 100;
	public int PublicityStep = 10;

	void Update () {
		if (Workbuff > 0) {
			Workbuff = Mathf.Clamp (Workbuff - Time.deltaTime, 0, Workbuff);
		}
	}

	public int LessPublicityPoint() {
		PublicityPoint = Mathf.Clamp (PublicityPoint - PublicityStep, 0, 100);
		return PublicityPoint;
	}
}
