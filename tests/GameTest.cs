using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Parts;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from an empty engine, a new saved game and an English phone, with the console captured.
public abstract class GameTest : IDisposable
{
	/// <summary>
	/// Sounds and browser opens are printed as "[sound] ..." and "[browser] ..." lines, and the
	/// tests read them from here.
	/// </summary>
	readonly StringWriter console = new StringWriter();

	protected GameTest()
	{
		Host.Reset();
		Application.systemLanguage = SystemLanguage.English;
		// By default the reward ad fails, so hints stay unwatched unless a test sets another
		// answer.
		AdManagerReward.answer = "Failed";
		Console.SetOut(console);
	}

	/// <summary>
	/// Reset again so static engine state and saved data do not carry into the next test. That
	/// shared state is also why parallel runs are off.
	/// </summary>
	public void Dispose() => Host.Reset();

	protected string Printed => console.ToString();

	/// <summary>
	/// Counts lines that equal the given text exactly.
	/// </summary>
	protected int Times(string line) => Printed.Split('\n').Count(l => l == line);

	// Builds a scene as the engine loads one (the managers and an ItemManager holding the given
	// items first), then runs its first frame.
	protected static void Load(Action build, params (string name, int slot)[] items)
	{
		Host.Register("test", () => {
			Managers();
			Items(items);
			build();
		});
		Host.LoadScene("test");
		// One frame runs, so components have started before the test asserts.
		Host.Run(Host.FrameSeconds);
	}

	protected static GameObject Item(string name) => At("ItemManager/Items/" + name);

	// Puts the item in its slot and selects it there.
	protected static void Select(string item)
	{
		ItemManager.ShowItem(item);
		Tap(ItemManager.GetSlotItem(item).sr.transform.parent.gameObject);
	}

	/// <summary>
	/// Fails the test when nothing on the object takes the tap.
	/// </summary>
	protected static void Tap(GameObject go) => Assert.True(Host.Tap(go), go.name + " takes no tap");

	protected static int Data(string key) => Settings.data[key];

	// The example's scenes: loads one and runs the given game time.
	protected static void Play(string scene, float seconds = Host.FrameSeconds)
	{
		Scenes.Register();
		Host.LoadScene(scene);
		Host.Run(seconds);
	}

	protected static void TapAt(string path, float seconds = 0.5f)
	{
		Tap(At(path));
		Host.Run(seconds);
	}

	// A frame with a tappable object in it; returns the tappable object.
	protected static GameObject InFrame(string name, bool active = true) => Button(name, Obj(name + "Frame", null, active));
}
