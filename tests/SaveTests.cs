/*
 * Works on LocalDataControl directly and checks what a Restart, which starts the game again on the
 * same prefs file, reads back: first-run slots, the name, sound settings, story progress, route
 * endings, choices, scores, replay, money and work time.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class SaveTests : GameTest {

	[Fact]
	public void AFirstRunWritesEverySlotAndASavedGameLoadsBack() {
		Run(1.5f);
		Assert.True(Local.IsFirst);
		// A first run builds five character slots with 8, 3, 2, 2 and 1 events, only the first
		// open, and saves each under LocalGameCharacterData_0 to _4.
		Assert.Equal(new[] { 8, 3, 2, 2, 1 }, Local.LocalGameCharacterData_Arr.Select(s => s.LocalEventData_List.Count));
		Assert.Equal(new[] { true, false, false, false, false }, Local.LocalGameCharacterData_Arr.Select(s => s.IsOpen));
		Assert.All(Enumerable.Range(0, 5), i => Assert.Contains("LocalStoryData_List", PlayerPrefs.GetString("LocalGameCharacterData_" + i)));
		Local.CreatePlayer("Tom");
		Local.OpenCharacher(2);
		Restart();
		Assert.False(Local.IsFirst);
		Assert.Equal("Tom", Player.Name);
		Assert.True(Slot(2).IsOpen);
		Run(5);
		Assert.Equal("Main", Scene);

		// With IsReset set on the restart, the saved slots are dropped and the run counts as a
		// first one again.
		Restart(reset: true);
		Assert.False(Slot(2).IsOpen);
		Assert.True(Local.IsFirst);
	}

	[Fact]
	public void AnEmptyNameIsAFirstRunAgainAndANameCanChange() {
		Run(1.5f);
		Local.CreatePlayer("");
		Restart();
		Assert.True(Local.IsFirst);
		Local.CreatePlayer("Tom");
		Local.ChangeName("Ann");
		Restart();
		Assert.False(Local.IsFirst);
		Assert.Equal("Ann", Player.Name);
	}

	[Fact]
	public void SoundSettingsAreStoredAndReadBack() {
		Run(1.5f);
		Local.SetBGMstuats(1);
		Local.SetSEstuats(1);
		Restart();
		Assert.Equal(1, Local.BGM_Stuats);
		Assert.True(Bgm.mute);
		Assert.All(Effects, s => Assert.True(s.mute));
	}

	[Fact]
	public void StoriesMoveOnAndUnlockTheGirlGalleryByChapter() {
		Run(1.5f);
		Local.CreatePlayer("Tom");
		// Two stories move StoryIndex and GirlLevel to 1, unlock the first two girl gallery
		// entries and give slot 0's story 1 status 1.
		SaveNextStory();
		SaveNextStory();
		Assert.Equal(1, Player.StoryIndex);
		Assert.Equal(1, Player.GirlLevel);
		Assert.Equal(new[] { 1, 1, 0 }, Local.Girl_Illustrated_Data.Take(3).Select(d => d.Status));
		Assert.Equal(1, Slot(0).LocalStoryData_List[1].Status);
		Restart();
		Assert.Equal(1, Player.StoryIndex);
		Assert.Equal(1, Local.Girl_Illustrated_Data[1].Status);
	}

	[Fact]
	public void TheCommonRouteEndsOnTheBestScoreAndATieGoesToSlotFour() {
		Run(1.5f);
		// StoryIndex 6 ends the common route: slot 2's score 3 beats slot 1's 1, so route 2 opens,
		// StoryIndex restarts at -1 and every score goes back to 0.
		Player.StoryIndex = 6;
		Slot(1).Socre = 1;
		Slot(2).Socre = 3;
		SaveNextStory();
		Assert.Equal(2, Player.CharacherIndex);
		Assert.Equal(-1, Player.StoryIndex);
		Assert.True(Slot(2).IsOpen);
		Assert.All(Local.LocalGameCharacterData_Arr, s => Assert.Equal(0, s.Socre));
		Assert.Contains("\"IsOpen\":true", PlayerPrefs.GetString("LocalGameCharacterData_2"));

		Player.CharacherIndex = 0;
		Player.StoryIndex = 6;
		// Slots 1 and 3 tie at 2, and the tie sends the player to slot 4.
		Slot(1).Socre = 2;
		Slot(3).Socre = 2;
		SaveNextStory();
		Assert.Equal(4, Player.CharacherIndex);
	}

	[Fact]
	public void ARouteEndSetsItsEndingsAndCountsTheRoutesOver() {
		Run(1.5f);
		Player.CharacherIndex = 1;
		Player.StoryIndex = 1;
		// In route 1 a score of 1 gives ending 1; a score of 0 then gives ending 3, IsEnd 2, a
		// second route over and OneStoryOver 1.
		Slot(1).Socre = 1;
		SaveNextStory();
		Assert.Equal((1, 1, 1), (Player.IsEnd, Slot(1).EndIndex, Player.CharacherOver));
		Assert.Equal(1, Player.StoryIndex);
		Slot(1).Socre = 0;
		SaveNextStory();
		Assert.Equal((2, 3, 2), (Player.IsEnd, Slot(1).EndIndex, Player.CharacherOver));
		Assert.Equal(1, PlayerPrefs.GetInt("OneStoryOver"));
		Assert.Equal(0, PlayerPrefs.GetInt("AllStoryOver"));

		// With routes 2 and 3 at ending 3, slot 4's last story gives its ending 3, girl level 8,
		// gallery entry 14 and AllStoryOver 1.
		Slot(2).EndIndex = 3;
		Slot(3).EndIndex = 3;
		Player.CharacherIndex = 4;
		Player.StoryIndex = -1;
		SaveNextStory();
		Assert.Equal(3, Slot(4).EndIndex);
		Assert.Equal(8, Player.GirlLevel);
		Assert.Equal(1, Local.Girl_Illustrated_Data[14].Status);
		Assert.Equal(1, PlayerPrefs.GetInt("AllStoryOver"));
	}

	[Fact]
	public void ChoicesKeepTheirStatusAndPointsGoToTheirSlot() {
		Run(1.5f);
		LocalEventData common = Slot(0).LocalEventData_List[1];
		// Choosing A gives (1, 1), B gives (2, 2), and B again keeps select 2 but sets OpenStatus
		// back to 1.
		Local.SetEventSelect("A", 1);
		Assert.Equal((1, 1), (common.SelectStatus, common.OpenStatus));
		Local.SetEventSelect("B", 1);
		Assert.Equal((2, 2), (common.SelectStatus, common.OpenStatus));
		Local.SetEventSelect("B", 1);
		Assert.Equal((2, 1), (common.SelectStatus, common.OpenStatus));

		SelectClass select = new GameObject("Select").AddComponent<SelectClass>();
		StoryPlayerData story = new StoryPlayerData { Character_Index = 1, SelectEventIndex = 2 };
		select.Index = 1;
		// With beau -1 the choice is stored but no slot gets points; with beau 1 the 5 points go
		// to slot 2, one past the story's character index 1, and survive a Restart.
		select.beau = -1;
		select.Point = 5;
		Local.SaveEventData(select, story);
		LocalEventData route = Slot(1).LocalEventData_List[2];
		Assert.Equal((2, 1), (route.SelectStatus, route.OpenStatus));
		Assert.All(Local.LocalGameCharacterData_Arr, s => Assert.Equal(0, s.Socre));
		select.Index = 0;
		select.beau = 1;
		Local.SaveEventData(select, story);
		Assert.Equal((1, 2), (route.SelectStatus, route.OpenStatus));
		Assert.Equal(5, Slot(2).Socre);
		Restart();
		Assert.Equal(5, Slot(2).Socre);
		Assert.Equal(1, Slot(1).LocalEventData_List[2].SelectStatus);
	}

	[Fact]
	public void ScoresAreAddedSavedAndResetAndChoicesCleared() {
		Run(1.5f);
		// Character 0's points land on slot 1 and stay unsaved until SaveCharacherScore;
		// ResetCharacherScore then zeroes the live score but not the saved one.
		Local.AddCharacherScore(0, 3);
		Assert.Equal(3, Slot(1).Socre);
		Assert.Contains("\"Socre\":0", PlayerPrefs.GetString("LocalGameCharacterData_1"));
		Local.SaveCharacherScore();
		Local.ResetCharacherScore();
		Assert.Equal(0, Slot(1).Socre);
		Assert.Contains("\"Socre\":3", PlayerPrefs.GetString("LocalGameCharacterData_1"));

		Local.SetEventSelect("A", 0);
		Local.SetEventSelect("A", 2);
		// After CleanCharacterEventData(0, 1) event 0 keeps its choice, events 1 and 2 lose
		// theirs, and event 2 stays open.
		Local.CleanCharacterEventData(0, 1);
		Assert.Equal(new[] { 1, 0, 0 }, Slot(0).LocalEventData_List.Take(3).Select(e => e.SelectStatus));
		Assert.Equal(1, Slot(0).LocalEventData_List[2].OpenStatus);
	}

	[Fact]
	public void ReplayGoesBackToTheLogoAndFromThereToTheFirstStory() {
		NewPlayer();
		Player.StoryIndex = 3;
		// Replay goes back to Logo, and six seconds later the Story scene opens at story 0 with
		// IsBackTime 0.
		Tap("Replay_Btn");
		Assert.Equal("Logo", Scene);
		Run(6);
		Assert.Equal("Story", Scene);
		Assert.Equal(0, Find<StoryControl>().StoryPlayer_Data.Story_Index);
		Assert.Equal(0, Player.IsBackTime);
	}

	[Fact]
	public void MoneyAndAchievementAreSavedAndWorkTimeNeverGoesBack() {
		Run(1.5f);
		Local.AddMoney(50);
		Local.AddAchievement(7);
		Restart();
		Assert.Equal((50, 7), (Player.Money, Player.Achievement));
		// A work time in the future is kept; one in the past is replaced by the current stamp.
		int now = Local.DateTimeToStamp(DateTime.Now);
		Player.WorkTime = (now + 1000).ToString();
		Local.SavePlayerWorkTime();
		Assert.Equal((now + 1000).ToString(), Player.WorkTime);
		Player.WorkTime = "1000";
		Local.SavePlayerWorkTime();
		Assert.InRange(int.Parse(Player.WorkTime), now, now + 5);
	}
}
