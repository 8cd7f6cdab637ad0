/*
 * Plays sound effects on AudioSource channels that Awake gathers from this object and its
 * children. PlayAudio loads Audio/SE/<name> into one channel by index, and MuteSetting sets every
 * channel's mute at once.
 */
using UnityEngine;

public class AudioControl : MonoBehaviour {

	private AudioSource[] Channel_Arr;

	void Awake () {
		Channel_Arr = GetComponentsInChildren<AudioSource> ();
	}

	public void PlayAudio(string _Name, int _Channel) {
		Channel_Arr [_Channel].clip = Resources.Load<AudioClip> ("Audio/SE/" + _Name);
		Channel_Arr [_Channel].Play ();
	}

	/// <summary>
	/// True lets the effects be heard.
	/// </summary>
	public void MuteSetting(bool _IsOn) {
		foreach (AudioSource _Source in Channel_Arr) {
			_Source.mute = !_IsOn;
		}
	}
}
