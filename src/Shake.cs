/*
 * After ShakePlay, sets x to a random offset from minus the amplitude up to half of it each frame
 * and divides the amplitude by 1.15, until it drops below 0.25 and the start position returns.
 */
using UnityEngine;

public class Shake : MonoBehaviour {
	public float shake = 0f;
	public bool shakeSwitch = false;
	public Vector3 original_Pos = new Vector3();
	
	void Start(){
		original_Pos = transform.position;
	}
	
	public void ShakePlay(float Value){
		shake = Value;
		shakeSwitch = true;
	}

	void Update(){
		if(shakeSwitch)
		{
			transform.position = new Vector3(Random.Range(0, shake*1.5f)-shake, transform.position.y, transform.position.z);
			shake = shake/1.15f;
			if(shake<0.25f)
			{
				shake = 0;
				shakeSwitch = false;
				transform.position = original_Pos;
			}
		}
	}
}
