using UnityEngine;

public class BGMControl : MonoBehaviour {

	private AudioSource BGM_Source;

	void Awake () {
		BGM_Source = GetComponent<AudioSource> ();
	}

	/// <summary>
	/// Plays the music looping; music that already plays is left as it is.
	/// </summary>
	public void SetBGM(string _Name) {
		if (BGM_Source.isPlaying && BGM_Source.clip.name == _Name) {
			return;
		}
		BGM_Source.clip = Resources.Load<AudioClip> ("Audio/BGM/" + _Name);
		BGM_Source.loop = true;
		BGM_Source.Play ();
	}

	/// <summary>
	/// True lets the music be heard.
	/// </summary>
	public void MuteSetting(bool _IsOn) {
		BGM_Source.mute = !_IsOn;
	}
}
