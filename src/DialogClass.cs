/*
 * Shows a dialog by activating its object, optionally after writing the message into Message_txt
 * first.
 */
using UnityEngine;
using UnityEngine.UI;

public class DialogClass : MonoBehaviour {

	public Text Message_txt;
	public Button SelectA;

	public void SetMessage() {
		gameObject.SetActive (true);
	}

	public void SetMessage(string _Message) {
		Message_txt.text = _Message;
		SetMessage ();
	}
}
