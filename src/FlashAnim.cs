using UnityEngine;
using UnityEngine.UI;

public class FlashAnim : MonoBehaviour {
	float timer;
	Image image;
	float speed = 0.5f;
	// Use this for initialization
	void Start () {
		image = GetComponent<Image> ();
	}
	
	// Update is called once per frame
	void Update () {
		timer += Time.deltaTime;
		
		// Toggles every 0.5 s, giving a 1 s on-off cycle. Overshoot is dropped.
		if (timer >= speed) {
			timer = 0;
			image.enabled = !(image.enabled);
		}
	}
}
