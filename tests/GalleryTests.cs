/*
 * Plays the illustrated gallery through taps: unlocks made with OpenIllustrated or by saving a
 * story decide which cells each bookmark shows, the chosen bookmark's image becomes BookMark_1,
 * and a tapped cell opens its picture and explanation.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GalleryTests : GameTest {

	/// <summary>
	/// The sprite name of a bookmark's image: BookMark_1 on the chosen one, BookMark_0 on the
	/// others.
	/// </summary>
	private static string Mark(string name) { return Obj(name).GetComponent<Image>().sprite.name; }

	[Fact]
	public void BookmarksShowOnlyUnlockedCellsAndHideThosePastTheList() {
		PlayerPrefs.SetInt("AllStoryOver", 2);
		NewPlayer();
		Local.OpenIllustrated(1, 1);
		Local.OpenIllustrated(0, 2);
		Tap("Illustrated_Btn");
		Assert.Equal(("BookMark_1", "BookMark_0"), (Mark("Girl_Mark"), Mark("Guest_Mark")));
		// A locked cell is missing or inactive, so Obj gives null for it.
		Assert.Null(Obj("Cell_0"));
		Assert.Equal(Find<IllustratedDataControl>().Girl_IllustratedData_List[1].Name, Text("Cell_1_Txt"));
		Tap("Guest_Mark");
		Assert.Equal(("BookMark_0", "BookMark_1"), (Mark("Girl_Mark"), Mark("Guest_Mark")));
		Assert.Null(Obj("Cell_1"));
		Assert.Equal("Icon_2", Obj("Cell_2").GetComponent<Image>().sprite.name);
		Tap("CG_Mark");
		Assert.Equal("BookMark_1", Mark("CG_Mark"));
		Assert.NotNull(Obj("Cell_2"));
		Assert.Null(Obj("Cell_3"));
	}

	[Fact]
	public void UnlocksFromStoriesAndWorkAreSavedAndShown() {
		NewPlayer();
		SaveNextStory();
		Local.OpenIllustrated(1, 15);
		Local.OpenIllustrated(0, 9);
		Load("Work");
		Tap(Find<GuestControl>().AddGuest(1).gameObject.name);
		Run(0.6f);
		Restart();
		// Restart leaves the game at the Logo scene; five more seconds reach Main, where the
		// gallery button is.
		Run(5);
		Tap("Illustrated_Btn");
		Assert.NotNull(Obj("Cell_0"));
		Assert.Null(Obj("Cell_1"));
		Tap("Guest_Mark");
		Assert.NotNull(Obj("Cell_1"));
		Assert.Null(Obj("Cell_0"));
	}

	[Fact]
	public void ATapOnACellShowsItsPictureAndExplanation() {
		PlayerPrefs.SetInt("AllStoryOver", 2);
		NewPlayer();
		Local.OpenIllustrated(1, 3);
		Tap("Illustrated_Btn");
		Assert.Null(Obj("Picture"));
		Tap("Cell_3");
		Assert.Equal("Picture_3", Obj("Picture").GetComponent<Image>().sprite.name);
		Assert.Equal(Find<IllustratedDataControl>().Girl_IllustratedData_List[3].Explanation, Text("Explanation_Txt"));
		Tap("CG_Mark");
		Tap("Cell_1");
		Assert.Equal("Bg_Street", Obj("Picture").GetComponent<Image>().sprite.name);
	}

	[Fact]
	public void TheFourthRoutesBookmarkIsHiddenUntilItOpens() {
		NewPlayer();
		Tap("Illustrated_Btn");
		// The fourth route's bookmark label reads ? until OpenCharacher(4), then the route's own
		// label.
		Assert.Equal("?", Text("BookMark_D"));
		Tap("Illustrated_Close");
		Local.OpenCharacher(4);
		Tap("Illustrated_Btn");
		Assert.Equal("修", Text("BookMark_D"));
	}
}
