/*
 * Fades a mask from black to clear, holds, fades back to black, and then leaves for the next scene
 * once SingletonObject reports that loading is over. MaskTimer drives each one-second lerp; once
 * it reaches 1, Timer counts toward the 3.5-second idle time.
 */
using UnityEngine;
using UnityEngine.UI;

public class LogoControl : MonoBehaviour {

	private SingletonObject Singleton_Object;
	public Image MaskImage;
	public BGMControl BGM;
	public AudioControl Audio;
	private float MaskTimer = 0;
	private float Timer = 0;
	private bool IsFadeOut = false;
	private float IdleTime = 3.5f;

	private LocalDataControl LocalData_Control;

	// Use this for initialization
	void Start () {
		Singleton_Object = FindObjectOfType<SingletonObject>();
		IsFadeOut = false;
	}
	
	// Update is called once per frame
	void Update () {
		MaskTimer += Time.deltaTime;
		if(!IsFadeOut){
			MaskImage.color = Color.Lerp(Color.black , Color.clear , MaskTimer);
		}else{
			MaskImage.color = Color.Lerp(Color.clear , Color.black , MaskTimer);
		}
		if(MaskTimer >= 1){
			Timer += Time.deltaTime;
			if(Timer >= IdleTime){
				if(!IsFadeOut){
					IsFadeOut = true;
					// Timer is not reset here, so after the one-second fade-out the idle check
					// already passes and the switch waits only on IsLoadOver.
					MaskTimer = 0;
				}else if(Singleton_Object.IsLoadOver()){
					ChangeToMain();
					BGM.SetBGM("BGM_02");
					// Disabling the component stops Update, so the scene change and the BGM call
					// run once.
					this.enabled = false;
				}
			}
		}
	}

	/// <summary>
	/// A first launch goes to the Name scene. Otherwise a positive IsBackTime is cleared and saved
	/// before loading Story, but only if the prepared story has entries; if it has none, the method
	/// only prints. Main loads when IsBackTime is zero or less.
	/// </summary>
	public void ChangeToMain(){

		LocalData_Control = FindObjectOfType<LocalDataControl> ();

		if(LocalData_Control.IsFirst){
			Application.LoadLevel("Name");
		}else{
			if(LocalData_Control.Player_Data.IsBackTime > 0){
				LocalData_Control.Player_Data.IsBackTime = 0;
				LocalData_Control.SavePlayerData();
				StoryControl Story_Control  = FindObjectOfType<StoryControl> ();
				Story_Control.SetStoryData();
				if(Story_Control.StoryPlayer_Data.Story_Data.Count>0){
					Application.LoadLevel("Story");			
				}else{
					print("<<防呆>>劇情內無內容");
				}
			}else{
				Application.LoadLevel("Main");
			}
		
		}
	}
}
