/*
 * Builds every scene's objects in code. Start resets EngineHost with the prefs file, gives it
 * BuildOrder and Build as its scene list and builder, loads the named scene and runs one frame.
 * Build adds a Main Camera and then the objects of the named scene, with Story and AllOver sharing
 * one builder. The Obj, Txt, Btn and Dialog helpers make the GameObjects, parent them and hide
 * some, and wire each button's onClick to a component method or a lambda. Objects made in Logo,
 * such as LocalDataControl, are looked up by type when later scenes' handlers run.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// The host's part: each scene's builder makes the objects that scene holds, sets their public
/// fields and wires each Button's onClick to the handler the scene would call.
/// </summary>
public static class Scenes {

	/// <summary>
	/// Start assigns this to EngineHost.Scenes. Work sits at index 4, which is the number the
	/// Work_Btn handler passes to ChangeScene.
	/// </summary>
	public static readonly string[] BuildOrder = { "Logo", "Name", "Story", "Main", "Work", "AllOver", "AdColony" };

	/// <summary>A fresh engine with its own PlayerPrefs file, running the Logo scene, or the one named.</summary>
	public static void Start(string prefsPath, string scene = "Logo") {
		EngineHost.Reset(prefsPath);
		EngineHost.Scenes = BuildOrder;
		EngineHost.BuildScene = Build;
		Application.LoadLevel(scene);
		EngineHost.Frame();
	}

	/// <summary>
	/// Every scene, known or not, gets a Main Camera. A name outside the switch gets only that
	/// camera and the console line.
	/// </summary>
	private static void Build(string scene) {
		Obj("Main Camera").AddComponent<Camera>();
		switch (scene) {
		case "Logo": Logo(); break;
		case "Name": Name(); break;
		case "Story": case "AllOver": Story(); break;
		case "Main": MainScene(); break;
		case "Work": Work(); break;
		case "AdColony": AdColonyScene(); break;
		}
		Console.WriteLine("scene: " + scene);
	}

	/// <summary>
	/// LocalDataControl is looked up each time a handler runs rather than stored, because it is
	/// made once in Logo under SingletonObject and not by the scene whose button calls this.
	/// </summary>
	private static LocalDataControl Local() { return UnityEngine.Object.FindObjectOfType<LocalDataControl>(); }

	private static void Logo() {
		GameObject single = Obj("SingletonObject");
		single.AddComponent<SingletonObject>();
		// DataControl, Sound, LocalData and Rest are made inactive under SingletonObject, so their
		// components are added to inactive objects.
		GameObject data = Obj("DataControl", single, false);
		data.AddComponent<StoryDataControl>();
		data.AddComponent<EventDataControl>();
		data.AddComponent<IllustratedDataControl>();
		data.AddComponent<MainGirlDataControl>();
		GameObject sound = Obj("Sound", single, false);
		GameObject music = Obj("BGM", sound);
		music.AddComponent<AudioSource>();
		BGMControl bgm = music.AddComponent<BGMControl>();
		GameObject effects = Obj("SE", sound);
		// All six AudioSources go on SE before AudioControl is added, so the sources its Awake
		// collects give PlayAudio channels 0 to 5.
		for (int i = 0; i < 6; i++) effects.AddComponent<AudioSource>();
		AudioControl audio = effects.AddComponent<AudioControl>();
		Obj("LocalData", single, false).AddComponent<LocalDataControl>();
		GameObject rest = Obj("Rest", single, false);
		rest.AddComponent<StoryControl>();
		rest.AddComponent<SpecialGuestTimer>();
		rest.AddComponent<AdColonyManager>();
		rest.AddComponent<ScaleControl>();
		// LogoControl gets the Mask image and the two sound controls made above. Example reads
		// this Mask's alpha while Logo runs.
		LogoControl logo = Obj("Logo").AddComponent<LogoControl>();
		logo.MaskImage = Obj("Mask").AddComponent<Image>();
		logo.BGM = bgm;
		logo.Audio = audio;
	}

	private static void Name() {
		// The OK handler captures this field and reads its text only at tap time, so whatever was
		// typed into Name_Field before the tap is what CreatePlayer gets.
		Text field = Txt("Name_Field", null, "");
		Btn("OK_Btn", null, () => {
			Local().CreatePlayer(field.text);
			Application.LoadLevel("Main");
		});
	}

	/// <summary>
	/// This builder is used for both Story and AllOver, so the two scenes hold the same objects.
	/// </summary>
	private static void Story() {
		GameObject screen = Obj("StoryScreen");
		Shake shake = screen.AddComponent<Shake>();
		Image background = Obj("BackGround", screen).AddComponent<Image>();
		Text line = Txt("Story_Txt", screen, "");
		GameObject control = Obj("StoryControl");
		control.AddComponent<StoryActionControl>();
		control.AddComponent<StoryShakeControl>().Story_Shake = shake;
		control.AddComponent<StoryChangeBackGroundEffect>().BackGround_Img = background;
		StorySelectControl select = control.AddComponent<StorySelectControl>();
		select.Select_Arr = new SelectClass[2];
		for (int i = 0; i < 2; i++) {
			// choice is declared before the button so the click lambda captures the variable,
			// which is assigned after Btn returns. A click uses whatever SelectClass the variable
			// holds at that time.
			SelectClass choice = null;
			// "AB"[i] names the buttons Select_A and Select_B. They stay hidden until
			// StorySelectControl.ShowSelect activates them.
			Button button = Btn("Select_" + "AB"[i], null, () => choice.Click());
			button.gameObject.SetActive(false);
			choice = button.gameObject.AddComponent<SelectClass>();
			choice.Btn_txt = Txt("Select_" + "AB"[i] + "_Txt", button.gameObject, "");
			select.Select_Arr[i] = choice;
		}
		StoryPlayer player = control.AddComponent<StoryPlayer>();
		player.Story_txt = line;
		player.BackGround_Img = background;
		// Next_Btn taps go to NextLine, which ignores them while a choice is showing.
		Btn("Next_Btn", null, player.NextLine);
	}

	private static void MainScene() {
		MainPageControl page = Obj("MainPage").AddComponent<MainPageControl>();
		// StoryPage starts hidden. Its StoryDialog's Yes spends and then jumps to the story, and
		// its No hides the whole page.
		page.StoryPage = Obj("StoryPage", null, false);
		page.Dialog = Dialog("StoryDialog", page.StoryPage, () => { page.Spend(); page.JumpToStroy(); }, () => page.StoryPage.SetActive(false));
		Btn("Story_Btn", null, page.ShowStory).gameObject.AddComponent<ButtonAudio>().AudioName = "SE_Click";
		Btn("Work_Btn", null, () => { page.setWorkBGM(); page.ChangeScene(4); });
		page.AllOver_Btn = Btn("AllOver_Btn", null, page.JumpToAllOverStroy).gameObject;
		page.IAP_Btn = Btn("IAP_Btn", null, () => { }).gameObject;
		// Each sound button flips its status: 0 becomes 1 and any other value becomes 0, and the
		// status is then read back.
		Btn("BGM_Btn", null, () => { LocalDataControl local = Local(); local.SetBGMstuats(local.BGM_Stuats == 0 ? 1 : 0); local.GetBGMstuats(); });
		Btn("SE_Btn", null, () => { LocalDataControl local = Local(); local.SetSEstuats(local.SE_Stuats == 0 ? 1 : 0); local.GetSEstuats(); });
		Btn("Replay_Btn", null, () => Local().ReplayGame());
		DialogClass system = Dialog("SystemDialog", null, null, null);
		Obj("SystemDialogControl").AddComponent<SystemDialogControl>().Dialog = system;
		Obj("Flash").AddComponent<Image>().gameObject.AddComponent<FlashAnim>();
		GameObject background = Obj("Main_Bg");
		background.transform.position = new Vector3(0, -1, 0);
		background.AddComponent<ScaleChange>();

		GameObject girlObj = Obj("Girl", null, false);
		girlObj.AddComponent<SpriteRenderer>();
		girlObj.AddComponent<Animator>();
		MainGirlClass girl = girlObj.AddComponent<MainGirlClass>();
		girl.RangeX = new Vector2(-2, 2);
		girl.RangeY = new Vector2(-3, -1);
		GameObject talk = Obj("TalkDialog", null, false);
		girl.Dialog = talk.AddComponent<TalkDialog>();
		girl.Dialog.Dialog_txt = Txt("Talk_Txt", talk, "");
		Obj("GirlControl").AddComponent<MainGirControl>().Main_Girl = girl;

		GameObject gallery = Obj("IllustratedPage", null, false);
		Btn("Illustrated_Btn", null, () => gallery.SetActive(true));
		Btn("Illustrated_Close", gallery, () => gallery.SetActive(false));
		IllustratedGroupControl group = gallery.AddComponent<IllustratedGroupControl>();
		group.BookMark_ImageArr = new[] { Resources.Load<Sprite>("Image/UI/BookMark_0"), Resources.Load<Sprite>("Image/UI/BookMark_1") };
		group.BookMark_Arr = new Button[3];
		for (int i = 0; i < 3; i++) {
			// index takes a copy of i on each pass. Without it, all three lambdas would share the
			// loop variable and each would pass 3 to ClickBookMark.
			int index = i;
			group.BookMark_Arr[i] = Btn(new[] { "Girl_Mark", "Guest_Mark", "CG_Mark" }[i], gallery, () => group.ClickBookMark(index));
		}
		// CG_Mark, bookmark 2, is handed to the main page as its CG gallery button.
		page.Cg_Illustrated_Btn = group.BookMark_Arr[2].gameObject;
		Txt("BookMark_D", gallery, "").gameObject.AddComponent<BookMark_D_Display>();
		// One Picture and one Explanation_Txt serve all 15 cells. Picture starts hidden, and
		// ShowPicture activates it.
		Image picture = Obj("Picture", gallery, false).AddComponent<Image>();
		Text explanation = Txt("Explanation_Txt", picture.gameObject, "");
		for (int i = 0; i < 15; i++) {
			// This uses the same late-bound capture as the story choices: the lambda reads cell,
			// which is assigned right after Btn returns.
			IllustratedClass cell = null;
			Button button = Btn("Cell_" + i, gallery, () => cell.ShowPicture());
			cell = button.gameObject.AddComponent<IllustratedClass>();
			cell.Icon_Img = button.image;
			cell.Name_txt = Txt("Cell_" + i + "_Txt", button.gameObject, "");
			cell.Picture_Img = picture;
			cell.Explanation_txt = explanation;
		}
	}

	private static void Work() {
		GameObject system = Obj("WorkSystem");
		system.AddComponent<GuestPool>();
		system.AddComponent<GuestControl>();
		system.AddComponent<WorkTimeDataControl>();
		system.AddComponent<PlayerControl>();
		system.AddComponent<WorkBuffTimer>();
		Obj("Fade").AddComponent<SenceFadeEffect>().Mask_Img = Obj("FadeMask", null, false).AddComponent<Image>();
		// There is a single text here, so 0 is the only type index that setTimerDisplay can be
		// given in this scene.
		Obj("TimerDisplay").AddComponent<TimerDisplayControl>().Timer_txt_Arr = new[] { Txt("AutoTimer_Txt", null, "") };
		AutoWorkControl auto = Obj("AutoWork").AddComponent<AutoWorkControl>();
		// AutoWork is added disabled, and both AutoModeControl and WorkPageControl get a reference
		// to it.
		auto.enabled = false;
		AutoModeControl mode = Obj("AutoMode").AddComponent<AutoModeControl>();
		mode.AutoWork_Control = auto;
		// AutoDialog's Yes goes to LookAds and its No to HideDialog. AdsFailDialog gets only the
		// default hide on both of its buttons.
		mode.Dialog = Dialog("AutoDialog", null, mode.LookAds, mode.HideDialog);
		mode.AdsFial_Dialog = Dialog("AdsFailDialog", null, null, null);
		auto.AutoButton = Btn("Auto_Btn", null, mode.ShowDialog);
		WorkPageControl page = Obj("WorkPage").AddComponent<WorkPageControl>();
		page.AutoWork_Control = auto;
		page.ItemPage = Obj("ItemPage", null, false);
		Btn("ItemPage_Close", page.ItemPage, () => page.ItemPage.SetActive(false));
		Btn("Item_Btn", null, page.Convert);
		page.PublicityPoint_Txt = Txt("Publicity_Txt", null, "");
		page.Publicity_Btn = Btn("Publicity_Btn", null, page.Publicity);
		page.Home_Btn = Btn("Home_Btn", null, page.ChangeToMainConfirm);
		// HomeDialog's Yes changes to Main and its No just hides it. The page keeps only the
		// dialog's GameObject.
		page.HomeDialog = Dialog("HomeDialog", null, page.ChangeToMain, null).gameObject;
		Obj("Work_Bg").AddComponent<ScaleChange>();
	}

	/// <summary>The AdColony test control's own scene, apart from AdColonyManager's zones.</summary>
	private static void AdColonyScene() {
		// The app and zone IDs are set as public fields on the control, and Request_Btn calls its
		// RequestAd.
		AdColonyControl control = Obj("AdColony").AddComponent<AdColonyControl>();
		control.appID = "app_example";
		control.zoneID = "zone_example";
		control.tt = Txt("Ads_Txt", null, "");
		Btn("Request_Btn", null, control.RequestAd);
	}

	/// <summary>
	/// The parent is set before the active flag, and a null parent leaves the object at the root.
	/// An active value of false hides the new object and anything later added under it.
	/// </summary>
	private static GameObject Obj(string name, GameObject parent = null, bool active = true) {
		GameObject obj = new GameObject(name);
		if (parent != null) obj.transform.parent = parent.transform;
		obj.SetActive(active);
		return obj;
	}

	private static Text Txt(string name, GameObject parent, string text) {
		Text txt = Obj(name, parent).AddComponent<Text>();
		txt.text = text;
		return txt;
	}

	/// <summary>
	/// Each button gets an Image on the same object before the Button component, and exactly one
	/// onClick listener.
	/// </summary>
	private static Button Btn(string name, GameObject parent, UnityAction onClick) {
		GameObject obj = Obj(name, parent);
		obj.AddComponent<Image>();
		Button button = obj.AddComponent<Button>();
		button.onClick.AddListener(onClick);
		return button;
	}

	/// <summary>A hidden dialog: its message, Yes (SelectA) and No; a null handler just closes it.</summary>
	private static DialogClass Dialog(string name, GameObject parent, UnityAction yes, UnityAction no) {
		GameObject obj = Obj(name, parent, false);
		DialogClass dialog = obj.AddComponent<DialogClass>();
		dialog.Message_txt = Txt(name + "_Txt", obj, "");
		// The fallback lambda captures obj, the dialog's own object, so each dialog's default
		// closes only itself. Only the Yes button is kept on DialogClass, as SelectA; the No
		// button is not stored.
		dialog.SelectA = Btn(name + "_Yes", obj, yes ?? (() => obj.SetActive(false)));
		Btn(name + "_No", obj, no ?? (() => obj.SetActive(false)));
		return dialog;
	}
}
