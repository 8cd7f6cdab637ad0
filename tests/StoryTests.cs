/*
 * Plays stories through the GameTest helpers (NewPlayer, ToStory, Tap, Run) and checks several
 * things: the shown text against StoryControl's line data, the choice and screen actions, what is
 * saved to PlayerPrefs, and the scene and music on the way back to Main. Each test starts from a
 * new player and sets StoryIndex where it needs a particular story.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoryTests : GameTest {

	/// <summary>
	/// Looked up on every access rather than cached, so it follows the StoryControl of whichever
	/// scene is loaded at that moment.
	/// </summary>
	private static List<StoryDataClass> Lines { get { return Find<StoryControl>().StoryPlayer_Data.Story_Data; } }

	[Fact]
	public void AStoryPlaysLineByLineIsSavedAndGoesBackToMain() {
		NewPlayer();
		ToStory();
		// Music is switched away from Main's track first, so the later BGM_02 check shows that
		// leaving the story changes the music.
		Find<BGMControl>().SetBGM("BGM_05");
		Assert.Equal("Story", Scene);
		Assert.Equal(900, Player.Money);
		Assert.Equal("Bg_Cafe", Obj("BackGround").GetComponent<Image>().sprite.name);
		Assert.Equal(Lines[0].Text, Text("Story_Txt"));
		Tap("Next_Btn");
		Assert.Equal(Lines[1].Text, Text("Story_Txt"));
		Tap("Next_Btn");
		Assert.Equal("Main", Scene);
		// Finishing the first story sets StoryIndex to 0, and the PlayerData JSON must already
		// hold that value.
		Assert.Equal(0, Player.StoryIndex);
		Assert.Contains("\"StoryIndex\":0", PlayerPrefs.GetString("PlayerData"));
		Assert.Equal("BGM_02", Bgm.clip.name);
	}

	[Fact]
	public void AChoiceShowsBothTextsSavesItsPointsAndJumps() {
		NewPlayer();
		Player.StoryIndex = 0;
		ToStory();
		Assert.Equal(Lines[0].selectA, Text("Select_A_Txt"));
		Assert.Equal(Lines[0].selectB, Text("Select_B_Txt"));
		Find<StoryPlayer>().NextLine();
		Assert.Equal(Lines[0].Text, Text("Story_Txt"));
		Tap("Select_B");
		Assert.Null(Obj("Select_A"));
		Assert.Equal(Lines[2].Text, Text("Story_Txt"));
		Assert.Equal(2, Slot(0).LocalEventData_List[1].SelectStatus);
		Assert.Equal(1, Slot(2).Socre);
		Assert.Contains("\"Socre\":1", PlayerPrefs.GetString("LocalGameCharacterData_2"));
	}

	[Fact]
	public void AShakeActionMovesTheScreenAndBringsItBack() {
		NewPlayer();
		Player.StoryIndex = 1;
		ToStory();
		Transform screen = Obj("StoryScreen").transform;
		Tap("Next_Btn");
		// Right after the tap the screen is off centre; half a second later it is back at x = 0.
		Assert.NotEqual(0f, screen.position.x);
		Run(0.5f);
		Assert.Equal(0f, screen.position.x);
	}

	[Fact]
	public void ABackgroundActionChangesToTheLinesBackground() {
		NewPlayer();
		Player.StoryIndex = 1;
		ToStory();
		Tap("Next_Btn");
		Tap("Next_Btn");
		// The second tap reaches the background line, and the 0.6 s run lets the change finish
		// with the image colour back to white.
		Run(0.6f);
		Image background = Obj("BackGround").GetComponent<Image>();
		Assert.Equal("Bg_Street", background.sprite.name);
		Assert.Equal(Color.white, background.color);
	}

	[Fact]
	public void TheAllOverStoryPlaysAndSavesNothing() {
		// The flag is stored before NewPlayer, and the test then expects AllOver_Btn to be
		// tappable.
		PlayerPrefs.SetInt("AllStoryOver", 2);
		NewPlayer();
		Tap("AllOver_Btn");
		Assert.Equal("AllOver", Scene);
		Assert.Equal(Lines[0].Text, Text("Story_Txt"));
		Tap("Next_Btn");
		Tap("Next_Btn");
		Assert.Equal("Main", Scene);
		// Replaying leaves StoryIndex at -1 and the first girl entry at status 0.
		Assert.Equal(-1, Player.StoryIndex);
		Assert.Equal(0, Local.Girl_Illustrated_Data[0].Status);
	}
}
