/*
 * Sets up the main page on Start. It reads the AllStoryOver value from PlayerPrefs to choose which
 * system message to show and which of the purchase, all-over and CG buttons are visible. Other
 * methods open a story prompt priced from StoryControl, deduct and save that price, and load scene
 * index 2 or 5 when the prepared story has content.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainPageControl : MonoBehaviour {

	public GameObject StoryPage;
	public DialogClass Dialog;

	private SystemDialogControl SystemDialog_Control;
	private StoryControl Story_Control;
	private LocalDataControl LocalData_Control;
	private BGMControl BGM_Control;

	public GameObject IAP_Btn;
	public GameObject AllOver_Btn;
	public GameObject Cg_Illustrated_Btn;

	// Use this for initialization
	void Start () {
		Story_Control  = FindObjectOfType<StoryControl> ();
		LocalData_Control = FindObjectOfType<LocalDataControl> ();
		BGM_Control = FindObjectOfType<BGMControl> ();
		SystemDialog_Control = FindObjectOfType<SystemDialogControl> ();

		int isAllOver = PlayerPrefs.GetInt("AllStoryOver");
		// A value of 1 shows the all-over message. Otherwise a CharacherOver of 2 is set to 3, so
		// later checks against 2 no longer match, and the first-ending message shows unless the
		// story data is marked all over.
		if(isAllOver==1){
			SystemDialog_Control.AllOverMessage();
		}else{
			if(LocalData_Control.Player_Data.CharacherOver == 2){
				LocalData_Control.Player_Data.CharacherOver = 3;
					if(!Story_Control.StoryPlayer_Data.IsAllOver){
					SystemDialog_Control.FirstOneOverMessage();
				}
			}
		}
		// Only the value 2 swaps the purchase button for the all-over and CG buttons; 0 and 1
		// leave the purchase button showing.
		if(isAllOver == 2){
			IAP_Btn.gameObject.SetActive(false);
			AllOver_Btn.gameObject.SetActive(true);
			Cg_Illustrated_Btn.SetActive(true);
		}else{
			IAP_Btn.gameObject.SetActive(true);
			AllOver_Btn.gameObject.SetActive(false);
			Cg_Illustrated_Btn.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void ShowSetting(){
	}
	/// <summary>
	/// SetStoryData runs first so that Price is current for the message and the money check. The
	/// first choice is disabled when Money is below the price.
	/// </summary>
	public void ShowStory(){
		Story_Control.SetStoryData();
		Dialog.SetMessage("確定要進入劇情嗎？\n消耗金錢" + Story_Control.StoryPlayer_Data.Price);
		StoryPage.SetActive(true);
		if(LocalData_Control.Player_Data.Money < Story_Control.StoryPlayer_Data.Price){
			Dialog.SelectA.interactable = false;
		}else{
			Dialog.SelectA.interactable = true;
		}
	}

	public void ShowMap(){
	 
	}

	public void ShowEvent(){

	}

	/// <summary>
	/// Deducts the current Price and saves immediately.
	/// </summary>
	public void Spend(){
		LocalData_Control.Player_Data.Money -= Story_Control.StoryPlayer_Data.Price;
		LocalData_Control.SavePlayerData();
	}

	/// <summary>
	/// Uses the story data from the last SetStoryData call. An empty story only prints and stays on
	/// this scene.
	/// </summary>
	public void JumpToStroy(){
		if(Story_Control.StoryPlayer_Data.Story_Data.Count>0){
			ChangeScene(2);					
		}else{
			print("<<防呆>>劇情內無內容");
		}
	}
	public void JumpToAllOverStroy(){
		Story_Control.SetAllOverStoryData();
		if(Story_Control.StoryPlayer_Data.Story_Data.Count>0){
			ChangeScene(5);					
		}else{
			print("<<防呆>>劇情內無內容");
		}
	}

	/// <summary>
	/// Loads by build index, so 2 and 5 depend on the scene order in the build settings.
	/// </summary>
	public void ChangeScene(int Index){
		Application.LoadLevel(Index);
	}

	/// <summary>
	/// The work BGM is set only while SpecialGuestTimer reports no spawn.
	/// </summary>
	public void setWorkBGM(){
		SpecialGuestTimer _SpecialGuestTimer = FindObjectOfType<SpecialGuestTimer> ();
		if(!_SpecialGuestTimer.IsSpwan){
			
		
		BGM_Control.SetBGM("BGM_05");
		}
	}

}
