/*
 * Runs the work page. Start caches the shared timers and controls and shows the publicity points.
 * Update enables the publicity button only when Workbuff is 0 and CurrentNum is 16 or less. Going
 * home saves the guest list and work time, disables the home button, sets the main BGM and starts
 * the scene fade; while AutoTimer is above zero, a confirm dialog appears first.
 */
using UnityEngine;
using UnityEngine.UI;

public class WorkPageControl : MonoBehaviour {

	public GameObject ItemPage;

	private GuestControl Guest_Control;
	private WorkBuffTimer WorkBuff_Timer;
	private LocalDataControl LocalData_Control;

	public Text PublicityPoint_Txt;

	public Button Home_Btn;
	public Button Publicity_Btn;

	private BGMControl BGM_Control;

	//最後一小時確認
	public GameObject HomeDialog;
	public AutoWorkControl AutoWork_Control;
	private SenceFadeEffect SenceFade_Effect;

	// Use this for initialization
	void Start () {

		WorkBuff_Timer = FindObjectOfType<WorkBuffTimer> ();
		Guest_Control = FindObjectOfType<GuestControl> ();
		LocalData_Control = FindObjectOfType<LocalDataControl> ();
		PublicityPoint_Txt.text = WorkBuff_Timer.PublicityPoint.ToString ();
		BGM_Control = FindObjectOfType<BGMControl>();
		SenceFade_Effect = FindObjectOfType<SenceFadeEffect> ();
	}
	void Update(){
		if(WorkBuff_Timer.Workbuff == 0){
			//宣傳或消耗達
			if(Guest_Control.CurrentNum > 16){
				Publicity_Btn.interactable = false;
			}else{
				Publicity_Btn.interactable = true;
			}
		}else{
			Publicity_Btn.interactable = false;
		}

	}
	public void Convert(){
		ItemPage.SetActive (true);
	}

	public void Publicity(){
		PublicityPoint_Txt.text = WorkBuff_Timer.LessPublicityPoint ().ToString ();
		// After LessPublicityPoint runs and its result is displayed, a guest wave spawns only when
		// PublicityPoint equals exactly 60.
		if (WorkBuff_Timer.PublicityPoint == 60) {
			Guest_Control.SpawnWaveGuest();
		}
	}

	public void ChangeToMainConfirm(){
		if(AutoWork_Control.AutoTimer > 0){
			HomeDialog.SetActive(true);
		}else{
			
			ChangeToMain();
		}
	}

	public void ChangeToMain(){
		//讀取主畫面
		LocalData_Control.SaveTempGuestList ();
		LocalData_Control.SavePlayerWorkTime ();
		// Disabling Home keeps a second press from repeating the saves while the fade runs.
		Home_Btn.interactable = false;
		setMainBGM();
		SenceFade_Effect.FadeOut();
	}

	public void setMainBGM(){
		SpecialGuestTimer _SpecialGuestTimer = FindObjectOfType<SpecialGuestTimer> ();
		if(!_SpecialGuestTimer.IsSpwan){
		BGM_Control.SetBGM("BGM_02");
		}
	}


	/// <summary>
	/// Returns the whole seconds from the Unix epoch start, converted to local time, up to the
	/// given time, truncated to int.
	/// </summary>
	private int DateTimeToStamp(System.DateTime time){
		System.DateTime startTime = System.TimeZone.CurrentTimeZone.ToLocalTime(new System.DateTime(1970, 1, 1));
		int t = (int)(time - startTime).TotalSeconds;
		return t;
	}
}
