using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// The host's part for a player: builds the game's scenes, loads "boot" and plays typed commands,
// one a line: a path taps that object, "wait N" runs N seconds, "back" releases the back key,
// "quit" ends. After each, one second of game time runs and the screen is printed.
static class Program
{
	static void Main(string[] args)
	{
		Host.PrefsFile = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "room-escape.prefs");
		using var ranking = new RankingServer();
		Settings.rankingURL = ranking.Url;
		Scenes.Register();
		Host.LoadScene("boot");
		for (string line = ""; line != null && line != "quit" && !Host.QuitRequested; line = Console.ReadLine()?.Trim()) {
			if (line.StartsWith("wait ")) Host.Run(float.Parse(line.Substring(5)));
			else if (line == "back") Host.ReleaseKey(KeyCode.Escape);
			else if (line != "" && !Host.Tap(Parts.At(line))) Console.WriteLine("(nothing to tap at " + line + ")");
			Host.Run(1);
			Print();
		}
	}

	static string PathOf(GameObject go) => go.transform.parent == null ? go.name : PathOf(go.transform.parent.gameObject) + "/" + go.name;

	static GameObject[] Shown() => Host.Roots.SelectMany(Host.Tree).Where(go => go.activeInHierarchy).ToArray();

	static void Print()
	{
		if (Host.QuitRequested) return;
		Console.WriteLine("=== scene: " + Host.SceneName);
		foreach (GameObject go in Shown()) {
			string text = go.GetComponent<TextMesh>()?.text ?? go.GetComponent<Text>()?.text;
			if (!string.IsNullOrEmpty(text)) Console.WriteLine("  \"" + text + "\"");
		}
		foreach (GameObject go in Shown().Where(Host.IsTappable)) Console.WriteLine("  tap: " + PathOf(go));
		GameObject slots = GameObject.Find("slots");
		if (!slots) return;
		Console.WriteLine("  slots: " + string.Join(" | ", slots.transform.Cast<Transform>().Select(slot =>
			(slot.Find("item_img").GetComponent<SpriteRenderer>().sprite?.name ?? "-") + (slot.Find("frame").gameObject.activeSelf ? " (selected)" : ""))));
	}
}
