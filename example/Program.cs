// The start: does the engine's part for the game's scripts. It builds the title scene, steps
// frames, presses keys and clicks as an NGUI button does, and prints what the scripts show.
using System;
using UnityEngine;
using static TitleScene;

public static class Program
{
	static TitleScene scene;

	public static void Main()
	{
		Console.WriteLine("PlayerPrefs: " + System.IO.Path.GetFullPath(PlayerPrefs.Path) + (PlayerPrefs.HasKey("ControlsSet") ? " (from an earlier run)" : " (first run)"));
		Boot();
		Engine.Run(5f);
		Print("boot, 300 title frames");

		scene.Click(1);
		Engine.Step();
		Print("MenuID 1: new game");
		scene.Click(5);
		Engine.Run(2f);
		Print("MenuID 5: difficulty, 2 s later");
		// The InBed lines advance on Space until the choice opens; 3 gets Claire out of bed.
		for (int i = 0; i < 40 && !scene.Cutscene.DialogueOption; i++) Press(KeyCode.Space);
		Print("InBed at its choice");
		Press(KeyCode.Alpha3);
		Print("choice 3: out of bed");

		Engine.Run(3f);
		Print("standing 3 s");
		Input.SetKey(KeyCode.D, true);
		Engine.Run(2f);
		Input.SetKey(KeyCode.D, false);
		Input.SetKey(KeyCode.A, true);
		Engine.Run(1f);
		Input.SetKey(KeyCode.A, false);
		Engine.Step();
		Print("walked right 2 s, left 1 s");

		// A save point starts the SaveGame scene, as its trigger in the scene does.
		scene.Save.SavePointID = 0;
		scene.Cutscene.cutsceneNumber = Cutscene.CutsceneNumber.SaveGame;
		scene.Cutscene.DialogueNumber = 1;
		scene.Cutscene.CutsceneRunning = true;
		Engine.Step();
		Print("save point: SaveGame choices");
		Press(KeyCode.Alpha1);
		Print("choice 1: saved");

		scene.Click(-1);
		if (Application.LevelRequested == "Game") Boot();
		Engine.Run(1f);
		Print("MenuID -1: level \"Game\" loaded again");
		scene.Click(2);
		Engine.Step();
		Print("MenuID 2: load panel");
		scene.Click(74);
		Engine.Run(2f);
		Print("MenuID 74: slot " + scene.Save.LoadNumber + " loaded, 2 s later");
		Engine.Run(1f);
		PlayerPrefs.Save();
	}

	// A fresh engine keeps only the PlayerPrefs file, as a level load does.
	static void Boot()
	{
		Engine.Reset();
		scene = TitleScene.Build();
	}

	static int reported;

	static void Print(string step)
	{
		Cutscene c = scene.Cutscene;
		Console.WriteLine("== " + step);
		Console.WriteLine("   panel " + scene.MainMenu.menuSwitch + ", menu " + scene.Player.currentMenu + ", cutscene " + c.cutsceneNumber + " step " + c.DialogueNumber
			+ (c.CutsceneRunning ? " (running)" : "") + ", text \"" + c.DialogueText.text.Replace("\n", " ") + "\"");
		Console.WriteLine("   load row 1 \"" + scene.LoadRows[0].GetComponent<UILabel>().text + "\", latest \"" + scene.LoadRows[8].GetComponent<UILabel>().text + "\"");
		Console.WriteLine("   prefs ControlsSet " + PlayerPrefs.GetInt("ControlsSet") + ", PlayerNumber " + PlayerPrefs.GetInt("PlayerNumber") + ", HighestNumber " + PlayerPrefs.GetInt("HighestNumber")
			+ ", MasterVolume " + PlayerPrefs.GetFloat("MasterVolume") + ", 1SavePointID " + PlayerPrefs.GetInt("1SavePointID") + ", 1SaveLocation \"" + PlayerPrefs.GetString("1SaveLocation") + "\"");
		Console.WriteLine("   player at " + scene.Claire.transform.position + ", " + scene.Player.graphicType + ", " + scene.Player.currentState + (scene.Player.CanMove ? ", can move" : ""));
		if (Engine.Exceptions.Count < reported) reported = 0;
		for (; reported < Engine.Exceptions.Count; reported++) Console.WriteLine("   EXCEPTION " + Engine.Exceptions[reported]);
	}
}
