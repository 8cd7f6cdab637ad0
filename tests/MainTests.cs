/*
 * Runs frames and taps through start-up and Main: the logo fade, what Main shows for the saved
 * progress, the story price, each scene's music, the girl picked from the player's data, button
 * sounds, the flash, tall-screen scaling and the sound toggles.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MainTests : GameTest {

	[Fact]
	public void StartUpBringsTheSingletonUpAndFadesTheLogo() {
		SingletonObject single = Find<SingletonObject>();
		Image mask = Obj("Mask").GetComponent<Image>();
		Run(0.4f);
		Assert.Equal(1, single.Current_Index);
		Assert.InRange(mask.color.a, 0.5f, 0.7f);
		Run(0.3f);
		Assert.Equal(2, single.Current_Index);
		Run(1);
		Assert.True(single.IsLoadOver());
		Assert.Equal(0f, mask.color.a);
		// Around 5.1 s the mask fades back in, and by 5.7 s the Name scene is loaded with BGM_02
		// looping.
		Run(3.4f);
		Assert.InRange(mask.color.a, 0.3f, 0.7f);
		Assert.Equal("Logo", Scene);
		Run(0.6f);
		Assert.Equal("Name", Scene);
		Assert.True(Bgm.isPlaying && Bgm.loop);
		Assert.Equal("BGM_02", Bgm.clip.name);
	}

	[Fact]
	public void MainsStartShowsTheMessagesAndButtonsByProgress() {
		NewPlayer();
		Assert.NotNull(Obj("IAP_Btn"));
		Assert.Null(Obj("AllOver_Btn"));
		Assert.Null(Obj("SystemDialog"));
		// AllStoryOver 1 makes Main show a system dialog once and moves the flag to 2; at 2, Main
		// swaps the IAP button for the all-over button.
		PlayerPrefs.SetInt("AllStoryOver", 1);
		Load("Main");
		Assert.NotNull(Obj("SystemDialog"));
		Assert.Equal(2, PlayerPrefs.GetInt("AllStoryOver"));
		Load("Main");
		Assert.Null(Obj("IAP_Btn"));
		Assert.NotNull(Obj("AllOver_Btn"));
		Assert.True(Find<MainPageControl>().Cg_Illustrated_Btn.activeSelf);

		// With CharacherOver 2 Main shows a dialog and raises it to 3; after SetAllOverStoryData
		// from the same 2, no dialog shows.
		PlayerPrefs.SetInt("AllStoryOver", 0);
		Player.CharacherOver = 2;
		Load("Main");
		Assert.NotNull(Obj("SystemDialog"));
		Assert.Equal(3, Player.CharacherOver);
		Player.CharacherOver = 2;
		Find<StoryControl>().SetAllOverStoryData();
		Load("Main");
		Assert.Null(Obj("SystemDialog"));
	}

	[Fact]
	public void ShowStoryAsksForThePriceAndWorkSetsTheMusic() {
		NewPlayer();
		Tap("Story_Btn");
		// The price is 100: with no money Yes is off, with 150 it is on, and Spend saves 150 - 100
		// = 50 into PlayerData.
		Assert.EndsWith("100", Text("StoryDialog_Txt"));
		Assert.False(On("StoryDialog_Yes"));
		Tap("StoryDialog_No");
		Local.AddMoney(150);
		Tap("Story_Btn");
		Assert.True(On("StoryDialog_Yes"));
		Find<MainPageControl>().Spend();
		Assert.Contains("\"Money\":50", PlayerPrefs.GetString("PlayerData"));
		Tap("Work_Btn");
		Assert.Equal("Work", Scene);
		Assert.Equal("BGM_05", Bgm.clip.name);

		// With a special guest due, Work keeps the music already set instead of BGM_05.
		Load("Main");
		Find<BGMControl>().SetBGM("BGM_02");
		Find<SpecialGuestTimer>().IsSpwan = true;
		Tap("Work_Btn");
		Assert.Equal("BGM_02", Bgm.clip.name);
	}

	/// <summary>Main loaded again: the girl's level, alpha and talk.</summary>
	private static GameObject Girl(string level, float alpha, GirlTalkData talk) {
		Load("Main");
		GameObject girl = Obj("Girl");
		Assert.Equal(level, ((AnimatorOverrideController)girl.GetComponent<Animator>().runtimeAnimatorController).runtimeAnimatorController.name);
		Assert.Equal(alpha, girl.GetComponent<SpriteRenderer>().color.a);
		Assert.Equal(new[] { talk.TalkDataA, talk.TalkDataB, talk.TalkDataC }, girl.GetComponent<MainGirlClass>().TalkData);
		return girl;
	}

	[Fact]
	public void TheGirlIsPickedByProgressWalksAndTalksWhenTapped() {
		NewPlayer();
		MainGirlDataControl talk = Find<MainGirlDataControl>();
		Girl("Girl_0", 1f, talk.GetTalkData(0, 0));
		Player.CharacherIndex = 1;
		Player.StoryIndex = 2;
		Player.GirlLevel = 7;
		// At CharacherIndex 1, story 2 and level 7 the girl uses Girl_7 at half alpha; once IsEnd
		// and CharacherOver are 2, she is back to Girl_0 with the end talk.
		Girl("Girl_7", 0.5f, talk.GetTalkData(1, 2));
		Player.IsEnd = 2;
		Player.CharacherOver = 2;
		GameObject girl = Girl("Girl_0", 1f, talk.GetEndTalkData(1, 1));

		Vector3 start = girl.transform.position;
		Run(3.5f);
		Assert.NotEqual(start, girl.transform.position);
		Tap("Girl");
		Assert.Contains(Text("Talk_Txt"), girl.GetComponent<MainGirlClass>().TalkData);
		Run(1);
		// After a tap the talk dialog sits at the girl's position plus (1, 2.5, 0) and is gone
		// about two seconds later.
		Assert.Equal(girl.transform.position + new Vector3(1, 2.5f, 0), Obj("TalkDialog").transform.position);
		Run(2.1f);
		Assert.Null(Obj("TalkDialog"));
	}

	[Fact]
	public void ButtonsSoundFlashBlinksAndATallScreenIsScaledOnce() {
		Screen.width = 1125;
		Screen.height = 2436;
		NewPlayer();
		// The screen's ratio 2436 / 1125 ≈ 2.165 over the default 1280 / 720 ≈ 1.778 gives 1.218,
		// so the camera size 5 becomes 6.09 and the background is moved and scaled by 1 / 1.218.
		Assert.Equal(6.09f, Camera.main.orthographicSize, 2);
		Transform background = Obj("Main_Bg").transform;
		Assert.Equal(-1 / 1.218f, background.position.y, 3);
		Assert.Equal(1 / 1.218f, background.localScale.x, 3);
		Tap("Story_Btn");
		Assert.Equal("SE_Click", Effects[5].clip.name);
		Assert.True(Effects[5].isPlaying);
		Image flash = Obj("Flash").GetComponent<Image>();
		// The flash flips each half second, so it differs after 0.5 s and matches again after 1 s.
		bool shown = flash.enabled;
		Run(0.5f);
		Assert.NotEqual(shown, flash.enabled);
		Run(0.5f);
		Assert.Equal(shown, flash.enabled);
	}

	[Fact]
	public void TheSoundSettingsMuteAndUnmute() {
		NewPlayer();
		Assert.False(Bgm.mute);
		Tap("BGM_Btn");
		Assert.True(Bgm.mute);
		Tap("SE_Btn");
		Assert.All(Effects, s => Assert.True(s.mute));
		Tap("BGM_Btn");
		Tap("SE_Btn");
		Assert.False(Bgm.mute);
		Assert.All(Effects, s => Assert.False(s.mute));
	}
}
