/*
 * Runs numbered story actions: indexes below 2 go to the shake controller with that index, 2 swaps
 * in the story player's current background, and higher values do nothing.
 */
using UnityEngine;

public class StoryActionControl : MonoBehaviour {

	private StoryShakeControl StoryShake_Control;
	private StoryPlayer Story_Player;
	private StoryChangeBackGroundEffect StoryChangeBackGround_Effect;
	private BGMControl BGM_Control;

	// Use this for initialization
	void Start () {
		StoryShake_Control = FindObjectOfType<StoryShakeControl> ();
		Story_Player = FindObjectOfType<StoryPlayer> ();
		StoryChangeBackGround_Effect = FindObjectOfType<StoryChangeBackGroundEffect> ();
		BGM_Control = FindObjectOfType<BGMControl> ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void StoryAction(int _Index) {
		if (_Index < 2) {
			StoryShake_Control.StoryShake (_Index);
		} else if (_Index == 2) {
			StoryChangeBackGround_Effect.EffectChangeBg(Story_Player.GetBackGround());
		}
	}

	/// <summary>
	/// Switches the music before loading the Main scene.
	/// </summary>
	public void BackMain() {
		BGM_Control.SetBGM ("BGM_02");
		Application.LoadLevel ("Main");
	}


}
