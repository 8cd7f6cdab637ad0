/*
 * Shows a speech line at an offset of (1, 2.5, 0) from a target transform, follows it each frame,
 * and hides itself after three seconds. SetTalkData must set the target before Update runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class TalkDialog : MonoBehaviour {

	public Text Dialog_txt;
	private float timer = 0f;
	private Transform target;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		transform.position = target.position + new Vector3(1 , 2.5f , 0);
		if( timer >= 3f ){
			gameObject.SetActive(false);
		}
	}

	public void SetTalkData(string _str , Transform _Tra){

		target = _Tra;
		timer = 0f;
		Dialog_txt.text = _str;
		gameObject.SetActive(true);
		transform.position =  target.position + new Vector3(1 , 2.5f , 0);
	}
}
