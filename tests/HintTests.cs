/*
 * Drives the hint window in the booted main scene and checks how reward ads, network reachability,
 * saved watched flags and cleared puzzle steps decide what it shows. Each test calls Room first,
 * then taps the GUI hint button and reads which children under the Hint prefix are active.
 */
using UnityEngine;
using Xunit;
using static Parts;

// Hints, through the example's room.
public class HintTests : GameTest
{
	/// <summary>
	/// Prefix for every child checked inside the hint window; joined with names such as
	/// "AdMessageBox" or "HintDetail/next".
	/// </summary>
	const string Hint = "HintManager/Hint/";

	/// <summary>
	/// Boots, loads the main scene and runs 0.1 s, so the room is up before any tap.
	/// </summary>
	static void Room()
	{
		Play("boot");
		Host.LoadScene("main");
		Host.Run(0.1f);
	}

	/// <summary>
	/// Uses activeInHierarchy, so a child counts as hidden whenever any parent above it is
	/// inactive.
	/// </summary>
	static bool Shown(string path) => At(path).activeInHierarchy;

	[Fact]
	public void AHintAsksForAnAdThenPagesToItsLastPageAndCloses()
	{
		Room();
		TapAt("GUI/Hint");
		Assert.True(Shown(Hint + "AdMessageBox"));
		TapAt(Hint + "AdMessageBox/YES");
		Assert.False(Shown(Hint + "AdMessageBox"));
		Assert.True(Shown(Hint + "HintDetail/Hints/hint1/frame1"));
		Assert.True(Shown(Hint + "HintDetail/next"));
		// Watching the ad saves the watched flag, which is why the last tap of this test opens the
		// first page with no ad box.
		Assert.Equal(1, PlayerPrefs.GetInt("hint1_isWatched"));
		TapAt(Hint + "HintDetail/next");
		Assert.True(Shown(Hint + "HintDetail/Hints/hint1/frame2"));
		// The next arrow is gone on the last page, here frame2 of the two frames.
		Assert.False(Shown(Hint + "HintDetail/next"));
		TapAt(Hint + "HintDetail/close");
		Assert.False(Shown("HintManager/Hint"));

		TapAt("GUI/Hint");
		Assert.True(Shown(Hint + "HintDetail/Hints/hint1/frame1"));
	}

	[Theory]
	[InlineData("Finished", 1)]
	[InlineData("Skipped", 0)]
	public void TheRewardAdsAnswerDecidesWhetherTheHintIsWatched(string answer, int watched)
	{
		Room();
		// The answer stands in for the reward ad's result: "Finished" saves 1 and opens the
		// detail, while "Skipped" leaves the flag at 0 and the whole window closed.
		AdManagerReward.answer = answer;
		TapAt("GUI/Hint");
		TapAt(Hint + "AdMessageBox/YES");
		Assert.Equal(watched, PlayerPrefs.GetInt("hint1_isWatched"));
		Assert.Equal(watched == 1, Shown(Hint + "HintDetail"));
		Assert.Equal(watched == 1, Shown("HintManager/Hint"));
	}

	[Fact]
	public void WithNoNetworkOnlyAWatchedHintOpens()
	{
		Room();
		Application.internetReachability = NetworkReachability.NotReachable;
		TapAt("GUI/Hint");
		Assert.True(Shown(Hint + "NoNetwork"));
		Assert.False(Shown(Hint + "AdMessageBox"));
		TapAt(Hint + "NoNetwork/close");
		// With no network, an unwatched hint shows only the NoNetwork box, but once its flag is 1
		// the detail opens.
		PlayerPrefs.SetInt("hint1_isWatched", 1);
		TapAt("GUI/Hint");
		Assert.True(Shown(Hint + "HintDetail/Hints/hint1/frame1"));
	}

	[Fact]
	public void TheHintIsTheFirstStepNotDoneAndNoneShowsDuringTheWhiteOut()
	{
		Room();
		// With Maho cleared and hint2 already watched, the window skips hint1 and goes straight to
		// hint2's first frame.
		Settings.data["Maho_isCleared"] = 1;
		PlayerPrefs.SetInt("hint2_isWatched", 1);
		TapAt("GUI/Hint");
		Assert.True(Shown(Hint + "HintDetail/Hints/hint2/frame1"));
		Assert.False(Shown(Hint + "HintDetail/Hints/hint1"));
		TapAt(Hint + "HintDetail/close");

		// While WhiteOut is active, tapping the hint button opens nothing.
		At("WhiteOut").SetActive(true);
		TapAt("GUI/Hint");
		Assert.False(Shown("HintManager/Hint"));
		At("WhiteOut").SetActive(false);
		TapAt("GUI/Hint");
		TapAt(Hint + "HintDetail/close");
		// With Maho uncleared again, hint1 is due and was never watched in this test, so the ad
		// box appears, and NO closes the whole window.
		Settings.data["Maho_isCleared"] = 0;
		TapAt("GUI/Hint");
		TapAt(Hint + "AdMessageBox/NO");
		Assert.False(Shown("HintManager/Hint"));
	}
}
