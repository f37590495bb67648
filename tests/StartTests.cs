/*
 * Checks the boot timing, the managers surviving a reload of boot as single instances, the sound
 * calls, and what a save survives. A restart with the same prefs file brings the save back, while
 * Delete wipes the game data and the saved mark but keeps isCleared. It also checks that keys read
 * by name default to 0 after boot.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Parts;

// Start and saved game.
public class StartTests : GameTest
{
	[Fact]
	public void BootWakesTheManagersOnceAndOpensTheTitleAfterFiveSeconds()
	{
		// Still in boot at 4.9 s; 0.2 s more passes five seconds and opens the title.
		Play("boot", 4.9f);
		Assert.Equal("boot", Host.SceneName);
		Assert.Equal(1, Data("isvKeyD1"));
		GameObject settings = Settings.instance, singleton = Singleton.instance, sns = SNSManager_.instance;
		Host.Run(0.2f);
		Assert.Equal("title", Host.SceneName);

		Host.LoadScene("boot");
		Assert.Same(settings, Settings.instance);
		Assert.Same(singleton, Singleton.instance);
		Assert.Same(sns, SNSManager_.instance);
		// Reloading boot must not leave a second Settings or SNSManager root.
		Assert.Single(Host.Roots, go => go.name == "Settings");
		Assert.Single(Host.Roots, go => go.name == "SNSManager");
		SoundManager.PlaySound("Button");
		SoundManager.PlayBGM();
		Assert.Contains("[sound] Button", Printed);
		Assert.Contains("[sound] BGM", Printed);
		SoundManager.StopBGM();
		Assert.False(At("Singleton/BGM").GetComponent<AudioSource>().isPlaying);
	}

	[Fact]
	public void ContinueAfterARestartFindsTheSavedGameAndANewGameForgetsItButIsCleared()
	{
		// A temporary file backs the prefs so the saved values outlast Host.Reset.
		string file = Path.GetTempFileName();
		Host.PrefsFile = file;
		Play("boot");
		Host.LoadScene("main");
		Settings.data["D1_isUnlocked"] = 1;
		Settings.isCleared = true;
		Settings.Save();

		// Reset, then point at the same file again, stands for a restart of the game.
		Host.Reset();
		Host.PrefsFile = file;
		Play("boot");
		Assert.Equal(1, Data("D1_isUnlocked"));
		Assert.True(Settings.isSaved);
		Settings.Delete();
		Assert.Equal(0, Data("D1_isUnlocked"));
		Assert.Equal(0, Data("Bomb_isCleared"));
		Assert.False(Settings.GetBool("isSaved", false));
		Assert.True(PlayerPrefsEX.GetBool("isCleared", false));
		// The cleared flag is written to the file as the line shown, so it outlasts Delete.
		Assert.Contains("i\tisCleared\t1", File.ReadAllLines(file));
		File.Delete(file);
	}

	[Fact]
	public void EveryKeyThatAScriptReadsByNameHasItsDefault()
	{
		Play("boot");
		string[] keys = { "Switch_Num", "TrainSwitch_isPushed", "issBall", "issHammer1", "issHammer2", "issPiece1", "issPiece2", "issPiece3",
			"issSword", "isvHole", "issIronBall", "isFire", "isPushClockButton", "Bomb_Num0", "Bomb_Num3", "Bomb_isCleared" };
		// Each listed key must read 0 right after boot rather than being missing.
		Assert.All(keys, key => Assert.Equal(0, Data(key)));
	}
}
