using UnityEngine;

public class ScaleControl : MonoBehaviour {

	public float CameraScale;
	public float PosScale;

	private ScaleChange[] ScaleChange_Arr;

	private float originalWidth  = 720f;  // 既定の画面幅
	private float originalHeight = 1280f;  // 既定の画面高さ
	private float originalOrthographicSize = 5f;  // Cameraオブジェクトの既定のOrthographic Size

	// Use this for initialization
	void Start () {
		// Scales the 5-unit size by the height/width ratio relative to 720x1280. At 1080x1920 it
		// stays 5, and at 1125x2436 it is about 6.09.
		CameraScale = ((float)Screen.height / (float)Screen.width) * originalWidth / originalHeight * originalOrthographicSize;
		// 1125x2436 gives about 1.218, which ChangeV3 divides by. Exactly 16:9 gives 1 and leaves
		// values unchanged.
		PosScale = (originalWidth / originalHeight) / ((float)Screen.width / (float)Screen.height);

		if (CameraScale != originalOrthographicSize) {
			ResetCameraScale(); 
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public float ChangeFloat (float _Value) {
		if(PosScale == 1) {
			return _Value;
		}
		_Value = _Value / PosScale;
		return _Value;
	}

	public Vector3 ChangeV3 (Vector3 _Value) {
		if (PosScale == 1) {
				return _Value;
		}
		_Value = _Value / PosScale;
		return _Value;
	}

	/// <summary>
	/// Each new scene has its own camera, so the size is applied again, and its ScaleChange
	/// objects are scaled once.
	/// </summary>
	public void OnLevelWasLoaded(int level) {
		ResetCameraScale();
		ResetAllScale();
	}

	public void ResetCameraScale() {
		Camera.main.orthographicSize = CameraScale;
	}

	public void ResetAllScale() {
		ScaleChange_Arr = FindObjectsOfType<ScaleChange> ();
		foreach(ScaleChange _change in ScaleChange_Arr) {
			_change.Change(this);
		}
	}
}
