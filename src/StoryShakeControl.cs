using UnityEngine;

public class StoryShakeControl : MonoBehaviour {

	public Shake Story_Shake;

	/// <summary>
	/// 1 shakes hard; any other index, negatives too, shakes lightly.
	/// </summary>
	public void StoryShake(int _Index) {
		Story_Shake.ShakePlay (_Index == 1 ? 1f : 0.5f);
	}
}
