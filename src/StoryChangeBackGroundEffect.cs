/*
 * Swaps a story background behind a fade through black. Each half lasts FadeTime, 0.25 seconds,
 * and moves the image tint by frame time.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class StoryChangeBackGroundEffect : MonoBehaviour {

	public Image BackGround_Img;
	private float FadeTime = 0.25f;

	public void EffectChangeBg(Sprite _Sprite) {
		StartCoroutine (ChangeBg (_Sprite));
	}

	/// <summary>
	/// Darkens the background, swaps the sprite, then brightens it again.
	/// </summary>
	private IEnumerator ChangeBg(Sprite _Sprite) {
		for (float _Timer = 0; _Timer < FadeTime; _Timer += Time.deltaTime) {
			BackGround_Img.color = Color.Lerp (Color.white, Color.black, _Timer / FadeTime);
			yield return null;
		}
		BackGround_Img.sprite = _Sprite;
		for (float _Timer = 0; _Timer < FadeTime; _Timer += Time.deltaTime) {
			BackGround_Img.color = Color.Lerp (Color.black, Color.white, _Timer / FadeTime);
			yield return null;
		}
		// The color is set to plain white at the end because the loop stops as soon as the timer
		// reaches FadeTime, before the lerp gets to 1.
		BackGround_Img.color = Color.white;
	}
}
