/*
 * Keeps its object across scene loads, turns off screen sleep and caps the frame rate at 60. It
 * then activates its children one at a time, 0.3 seconds apart, and IsLoadOver reports true once
 * the last one is active.
 */
using UnityEngine;
using System.Collections;

public class SingletonObject : MonoBehaviour {
	public int All_Index;
	public int Current_Index;

	void Awake()
	{
		DontDestroyOnLoad(gameObject);
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		Application.targetFrameRate = 60;
	}

	// Use this for initialization
	void Start () {
		All_Index = transform.childCount;
		Current_Index = 0;
		StartCoroutine (LoadData ());
	}

	private IEnumerator LoadData() {
		yield return new WaitForSeconds (0.3f);
		transform.GetChild (Current_Index).gameObject.SetActive (true);
		Current_Index++;
		if (Current_Index < All_Index) {
			StartCoroutine(LoadData());
		}
	}

	public bool IsLoadOver() {
		return (Current_Index == All_Index ? true : false);
	}

	// Update is called once per frame
	void Update () {
	
	}
}
