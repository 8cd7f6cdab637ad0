/*
 * Drives the Work scene through the GameTest helpers and checks what the player sees and what is
 * saved. It covers auto mode behind an ad, serving normal and special guests, publicity, going
 * home, and saving guests on focus loss and quit. Guests are added straight through
 * GuestControl.AddGuest by type index, and simulated time is advanced with Run and Frame.
 */
using System.Collections.Generic;
using AdColony;
using LitJson;
using UnityEngine;
using Xunit;

public class WorkTests : GameTest {

	private static GuestControl Guests { get { return Find<GuestControl>(); } }

	/// <summary>
	/// Each test starts from a new player already in the Work scene.
	/// </summary>
	private static void ToWork() {
		NewPlayer();
		Tap("Work_Btn");
	}

	[Fact]
	public void AutoModeNeedsAnAdAndServesIdleGuestsForTenMinutes() {
		// With no ad fill, Auto_Btn must show the failure dialog instead of the auto dialog.
		Ads.Fill = false;
		ToWork();
		Tap("Auto_Btn");
		Assert.NotNull(Obj("AdsFailDialog"));
		Assert.Null(Obj("AutoDialog"));
		Ads.Fill = true;
		Tap("AdsFailDialog_Yes");
		// After fill is restored, the first tap still opens no AutoDialog; only the second one
		// does.
		Tap("Auto_Btn");
		Assert.Null(Obj("AutoDialog"));
		Tap("Auto_Btn");
		Tap("AutoDialog_Yes");
		Assert.Null(Obj("AutoDialog"));
		Assert.False(On("Auto_Btn"));
		// Confirming starts a ten-minute countdown and disables the button.
		Assert.Equal("09:59", Text("AutoTimer_Txt"));

		GuestClass first = Guests.AddGuest(0);
		GuestClass second = Guests.AddGuest(1);
		// Guests are taken in the order added, about 0.6 s each, and together they bring money to
		// 10.
		Run(0.6f);
		Assert.Same(first, Find<PlayerControl>().Target);
		Run(0.6f);
		Assert.Same(second, Find<PlayerControl>().Target);
		Assert.Equal(10, Player.Money);
		Assert.Equal("09:58", Text("AutoTimer_Txt"));
		// Running past ten minutes ends auto mode and re-enables the button. A guest added
		// afterwards is left unserved at status 0.
		Run(600);
		Assert.Equal("00:00", Text("AutoTimer_Txt"));
		Assert.True(On("Auto_Btn"));
		Assert.True(Player.Money > 1000);
		GuestClass last = Guests.AddGuest(0);
		Run(1);
		Assert.Null(Find<PlayerControl>().Target);
		Assert.Equal(0, last.Status);
	}

	[Fact]
	public void AServedGuestPaysOpensItsEntryAndLeaves() {
		ToWork();
		GuestClass guest = Guests.AddGuest(2);
		// Tapping guest type 2 targets it; once served, it pays 30, opens illustrated entry 2 and
		// is removed.
		Tap(guest.gameObject.name);
		Assert.Same(guest, Find<PlayerControl>().Target);
		Run(0.6f);
		Assert.Equal(30, Player.Money);
		Assert.Equal(1, Local.Guest_Illustrated_Data[2].Status);
		Assert.Null(Obj(guest.gameObject.name));
		Assert.Null(Find<PlayerControl>().Target);

		// The timer is set to 299.9 and run for 0.2 s, after which the special guest is expected;
		// serving it takes money from 30 to 130.
		Find<SpecialGuestTimer>().Timer = 299.9f;
		Run(0.2f);
		Assert.True(Find<SpecialGuestTimer>().IsSpwan);
		Tap("Guest_1");
		Run(0.6f);
		Assert.False(Find<SpecialGuestTimer>().IsSpwan);
		Assert.Equal(130, Player.Money);
	}

	[Fact]
	public void PublicityLowersThePointsAndBringsAWaveAtSixty() {
		ToWork();
		int count = Guests.CurrentNum;
		Tap("Publicity_Btn");
		Tap("Publicity_Btn");
		Tap("Publicity_Btn");
		// Three taps only change the counter to 70 and add no guests; the fourth brings a wave of
		// five.
		Assert.Equal("70", Text("Publicity_Txt"));
		Assert.Equal(count, Guests.CurrentNum);
		Tap("Publicity_Btn");
		Assert.Equal(count + 5, Guests.CurrentNum);
		// An active buff disables publicity until it runs out about a second later.
		Find<WorkBuffTimer>().Workbuff = 1;
		Frame();
		Assert.False(On("Publicity_Btn"));
		Run(1.1f);
		Assert.True(On("Publicity_Btn"));
		while (Guests.CurrentNum <= 16) Guests.AddGuest(0);
		Frame();
		Assert.False(On("Publicity_Btn"));
	}

	[Fact]
	public void TheItemPageOpens() {
		ToWork();
		Tap("Item_Btn");
		Assert.NotNull(Obj("ItemPage"));
	}

	[Fact]
	public void GoingHomeSavesTheGuestsAndFadesToMain() {
		ToWork();
		// While a special guest is out, the Work music is BGM_05; the flag is cleared before going
		// home.
		Find<SpecialGuestTimer>().IsSpwan = true;
		Find<WorkPageControl>().setMainBGM();
		Assert.Equal("BGM_05", Bgm.clip.name);
		Find<SpecialGuestTimer>().IsSpwan = false;
		Guests.AddGuest(1);
		Player.WorkTime = "1000";
		Find<AutoWorkControl>().EnabledAuto();
		Tap("Home_Btn");
		Assert.NotNull(Obj("HomeDialog"));
		Tap("HomeDialog_Yes");
		Assert.False(On("Home_Btn"));
		Assert.Equal("BGM_02", Bgm.clip.name);
		Assert.Single(JsonMapper.ToObject<List<WorkGuestData>>(PlayerPrefs.GetString("TempGuestList")));
		// Going home rewrites WorkTime, saves exactly the one added guest and switches the music
		// at once. The scene itself changes only after the fade.
		Assert.NotEqual("1000", Player.WorkTime);
		Assert.Equal("Work", Scene);
		Run(1.1f);
		Assert.Equal("Main", Scene);
	}

	[Fact]
	public void FocusAndQuitSaveTheGuestsAndThoseAwayComeBack() {
		ToWork();
		Guests.AddGuest(1);
		// Losing focus saves the guest list.
		EngineHost.Focus(false);
		Assert.Single(JsonMapper.ToObject<List<WorkGuestData>>(PlayerPrefs.GetString("TempGuestList")));
		// Moving WorkTime back 50 before focus returns yields 11 guests. After a quit and restart,
		// moving it back 20 and loading Work yields 15.
		Player.WorkTime = (int.Parse(Player.WorkTime) - 50).ToString();
		EngineHost.Focus(true);
		Assert.Equal(11, Guests.CurrentNum);
		EngineHost.Quit();
		Restart();
		Player.WorkTime = (int.Parse(Player.WorkTime) - 20).ToString();
		Load("Work");
		Assert.Equal(15, Guests.CurrentNum);
	}
}
