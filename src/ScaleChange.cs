using UnityEngine;

public class ScaleChange : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}

	/// <summary>
	/// Divides both position and scale, so calling it twice divides twice.
	/// </summary>
	public void Change (ScaleControl _Control) {
		transform.position = _Control.ChangeV3 (transform.position);
		transform.localScale = _Control.ChangeV3 (transform.localScale);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
