using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Parts;

// The ending, with the ranking server's stand-in.
public class EndingTests : GameTest
{
	/// <summary>
	/// Text of the ending's number label. It is empty when no number came back.
	/// </summary>
	static string Number => At("edManager/GUI/No").GetComponent<Text>().text;

	static void Escape()
	{
		Play("boot");
		Host.LoadScene("main");
		At("GameManager").SendMessage("GoToEd");
		Host.Run(0.1f);
		Assert.Equal("ed", Host.SceneName);
		// The ending's GUI stays hidden until the white screen is tapped.
		Assert.False(At("edManager/GUI").activeSelf);
		TapAt("White");
	}

	[Fact]
	public void EachClearGetsTheNextNumberAndBackGoesToTheTitle()
	{
		using var server = new RankingServer();
		Settings.rankingURL = server.Url;
		Escape();
		Assert.Equal("You are No.1.", Number);
		TapAt("edManager/GUI/Share");
		TapAt("edManager/GUI/Review");
		TapAt("edManager/GUI/MoreApp");
		Assert.Contains("I+escaped+from+the+locked+room.+No.1+", Printed);
		Assert.Contains("[browser] " + Settings.reviewURL, Printed);
		Assert.Contains("[browser] " + Settings.appsURL, Printed);
		TapAt("edManager/GUI/BackToTitle");
		Assert.Equal("title", Host.SceneName);

		// The same server instance keeps counting, so a second clear in this test reads No.2.
		Host.LoadScene("main");
		At("GameManager").SendMessage("GoToEd");
		Host.Run(0.1f);
		TapAt("White");
		Assert.Equal("You are No.2.", Number);
		// The Escape key also leaves the ending for the title, once the half second of game time
		// has run.
		Host.ReleaseKey(KeyCode.Escape);
		Host.Run(0.5f);
		Assert.Equal("title", Host.SceneName);
	}

	[Fact]
	public void WithTheServerUnreachableNoNumberIsShown()
	{
		// A loopback port with nothing expected to listen, so the ranking request fails.
		Settings.rankingURL = "http://127.0.0.1:1/getclearno.php";
		Escape();
		Assert.True(At("edManager/GUI").activeSelf);
		Assert.Equal("", Number);
		TapAt("edManager/GUI/Share");
		// Without a number, the share text goes straight from the sentence to the hashtag.
		Assert.Contains("I+escaped+from+the+locked+room.+%23SECRETCODE", Printed);
	}

	[Fact]
	public void TheNumberIsToldInJapaneseOnAJapanesePhone()
	{
		using var server = new RankingServer();
		Settings.rankingURL = server.Url;
		Application.systemLanguage = SystemLanguage.Japanese;
		Escape();
		Assert.Equal("あなたは1番目の脱出成功者です", Number);
		TapAt("edManager/GUI/Share");
		Assert.Contains(WWW.EscapeURL("謎の部屋から1番目に無事脱出しました！"), Printed);
	}
}
