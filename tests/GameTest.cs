using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(CollectionBehavior.CollectionPerAssembly)]

/// <summary>Each test gets a fresh engine running the Logo scene, with its own PlayerPrefs file.</summary>
public abstract class GameTest {
	protected readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

	protected GameTest() { Scenes.Start(prefs); }

	/// <summary>The game started again on the same save, its singleton up; with reset, LocalDataControl's IsReset set as a scene may set it.</summary>
	protected void Restart(bool reset = false) {
		Scenes.Start(prefs);
		Obj("SingletonObject").transform.GetChild(2).gameObject.GetComponent<LocalDataControl>().IsReset = reset;
		Run(1.5f);
	}

	protected static void Run(float seconds) { EngineHost.Run(seconds); }
	protected static void Frame() { EngineHost.Frame(); }
	protected static void Tap(string name) { Example.Tap(name); }
	protected static string Scene { get { return Application.loadedLevelName; } }
	protected static GameObject Obj(string name) { return EngineHost.Find(name); }
	protected static string Text(string name) { return Obj(name).GetComponent<Text>().text; }
	protected static bool On(string name) { return Obj(name).GetComponent<Button>().interactable; }
	protected static T Find<T>() where T : UnityEngine.Object { return UnityEngine.Object.FindObjectOfType<T>(); }
	protected static LocalDataControl Local { get { return Find<LocalDataControl>(); } }
	protected static PlayerData Player { get { return Local.Player_Data; } }
	protected static LocalGameCharacherData Slot(int index) { return Local.LocalGameCharacterData_Arr[index]; }
	protected static AudioSource Bgm { get { return Find<BGMControl>().GetComponent<AudioSource>(); } }
	protected static AudioSource[] Effects { get { return Find<AudioControl>().GetComponentsInChildren<AudioSource>(); } }

	/// <summary>Through the Logo and Name scenes as a first run, into Main.</summary>
	protected static void NewPlayer() {
		Run(6);
		Obj("Name_Field").GetComponent<Text>().text = "Tom";
		Tap("OK_Btn");
	}

	protected static void Load(string scene) {
		Application.LoadLevel(scene);
		Frame();
		Frame();
	}

	/// <summary>From Main, pays for the next story and opens it.</summary>
	protected static void ToStory() {
		Player.Money = 1000;
		Tap("Story_Btn");
		Tap("StoryDialog_Yes");
	}

	/// <summary>Plays the next story to its end straight through the save, as the Story scene does.</summary>
	protected static void SaveNextStory() {
		StoryControl story = Find<StoryControl>();
		story.SetStoryData();
		Local.SaveStoryData(story.StoryPlayer_Data);
	}
}
