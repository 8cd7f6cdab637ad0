/*
 * Sets up the main-screen girl on Awake. It reads the save's character index, story index and
 * ending state, takes the chapter of the first story entry for that index, and fetches matching
 * talk data from MainGirlDataControl. Character 0 uses the common list; characters 1 to 4 use
 * their own lists and subtract a fixed amount from the chapter to get the talk index. The saved
 * girl level picks which prefab Animator is handed to MainGirlClass.init, and some ending and
 * chapter states dim the sprite to half alpha.
 */
using UnityEngine;

public class MainGirControl : MonoBehaviour {

	private LocalDataControl LocalData_Control;
	private MainGirlDataControl MainGirlData_Control;
	public MainGirlClass Main_Girl;
	public Animator[] Anim_Arr;
	public int nowChapter = 0;
	private int tempLevel = 0;
	// Use this for initialization
	void Awake () {
		LocalData_Control = FindObjectOfType<LocalDataControl> ();
		MainGirlData_Control = FindObjectOfType<MainGirlDataControl> ();

		tempLevel = LocalData_Control.Player_Data.GirlLevel;

		InitAnimArr ();
		int ch = LocalData_Control.Player_Data.CharacherIndex;
		// StoryIndex is clamped to 0..100 before indexing the story lists, so a value of 130 reads
		// entry 100; the list still needs that many entries.
		int index = Mathf.Clamp (LocalData_Control.Player_Data.StoryIndex , 0 , 100);
		StoryDataControl StoryData_Control  = FindObjectOfType<StoryDataControl>();
		GirlTalkData girlTalkData = null;

			// Full opacity is set first, so only the cases below lower alpha to 0.5.
			Main_Girl.GetComponent<SpriteRenderer>().color = new Color(1,1,1,1f);

		switch (ch){
			case 0://共同
			nowChapter = StoryData_Control.Common_StoryData_List[index].StoryData_List[0].Chapter;
			girlTalkData = MainGirlData_Control.GetTalkData(ch,nowChapter);
			break;
			case 1://A
			// Chapter minus 8 becomes the talk index; for example, chapter 10 reads talk entry 2,
			// which is also the value that dims the sprite below.
			nowChapter = StoryData_Control.CharacterA_StoryData_List[index].StoryData_List[0].Chapter - 8;

				if(LocalData_Control.Player_Data.IsEnd==0)
				{
				girlTalkData = MainGirlData_Control.GetTalkData(ch,nowChapter);
					if(nowChapter == 2)
					Main_Girl.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
				}
				else
				{
					// A nonzero IsEnd selects ending entry IsEnd - 1, so IsEnd 1 reads entry 0.
					girlTalkData = MainGirlData_Control.GetEndTalkData(ch,LocalData_Control.Player_Data.IsEnd-1);
					if(LocalData_Control.Player_Data.CharacherOver < 2)
						Main_Girl.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
					// Ending 2 with CharacherOver above 1 forces Animator 0 instead of the saved
					// girl level.
					if(LocalData_Control.Player_Data.IsEnd== 2 &&LocalData_Control.Player_Data.CharacherOver >1)
						tempLevel = 0;
				}

			break;
			case 2://B
			nowChapter = StoryData_Control.CharacterB_StoryData_List[index].StoryData_List[0].Chapter - 11;
				if(LocalData_Control.Player_Data.IsEnd==0)
				{
					girlTalkData = MainGirlData_Control.GetTalkData(ch,nowChapter);
				}
				else
				{
					girlTalkData = MainGirlData_Control.GetEndTalkData(ch,LocalData_Control.Player_Data.IsEnd-1);
					if(LocalData_Control.Player_Data.CharacherOver >1 && LocalData_Control.Player_Data.IsEnd== 2)
					Main_Girl.GetComponent<SpriteRenderer>().color = new Color(1,1,1,0.5f);
				}
			break;
			case 3://C
			nowChapter = StoryData_Control.CharacterC_StoryData_List[index].StoryData_List[0].Chapter - 13;
				if(LocalData_Control.Player_Data.IsEnd==0)
				{
					girlTalkData = MainGirlData_Control.GetTalkData(ch,nowChapter);
				}
				else
				{
					girlTalkData = MainGirlData_Control.GetEndTalkData(ch,LocalData_Control.Player_Data.IsEnd-1);
				}
			break;
			case 4://D
			nowChapter = StoryData_Control.CharacterD_StoryData_List[index].StoryData_List[0].Chapter - 15;
				if(LocalData_Control.Player_Data.IsEnd==0)
				{
					girlTalkData = MainGirlData_Control.GetTalkData(ch,nowChapter);
				}
				else
				{
					// Character 4 reads ending entry 0 whatever the nonzero IsEnd value is.
					girlTalkData = MainGirlData_Control.GetEndTalkData(ch,0);
				}
			break;
		}

		if(girlTalkData != null){
			// tempLevel must be a valid index into Anim_Arr, whose length equals the loaded prefab
			// count.
			Main_Girl.init(Anim_Arr[tempLevel],girlTalkData);
		}else{
			print("找不到對話資料  人物："+ ch + "  章節:" + nowChapter);
		}
	}

	/// <summary>
	/// Caches one Animator per girl prefab, in prefab order. It needs GirlPrefab_Arr to be filled
	/// already, which MainGirlDataControl does in its Awake.
	/// </summary>
	void InitAnimArr(){
		Anim_Arr = new Animator[MainGirlData_Control.GirlPrefab_Arr.Length];
		for(int i = 0 ; i < Anim_Arr.Length ; i++){
			Anim_Arr[i] = MainGirlData_Control.GirlPrefab_Arr[i].GetComponent<Animator>();
		}
	}
}
