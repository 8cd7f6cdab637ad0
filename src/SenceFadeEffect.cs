/*
 * Fades the work scene out to black. FadeOut shows the mask and starts a coroutine that blends it
 * from clear to black over FadeTime seconds, then loads Main.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class SenceFadeEffect : MonoBehaviour {

	public Image Mask_Img;
	private float FadeTime = 1f;

	public void FadeOut() {
		Mask_Img.gameObject.SetActive (true);
		StartCoroutine (Fade ());
	}

	private IEnumerator Fade() {
		for (float _Timer = 0; _Timer < FadeTime; _Timer += Time.deltaTime) {
			Mask_Img.color = Color.Lerp (Color.clear, Color.black, _Timer / FadeTime);
			yield return null;
		}
		Mask_Img.color = Color.black;
		Application.LoadLevel ("Main");
	}
}
