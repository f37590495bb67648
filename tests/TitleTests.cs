/*
 * Runs boot into the title and checks which buttons show with and without a save, the ad loading
 * overlay, the two ways how-to opens, the outside pages opened, and the escape key. Escape closes
 * the information and how-to pages and quits only from the title itself.
 */
using UnityEngine;
using Xunit;
using static Parts;

// The title, how-to and information pages.
public class TitleTests : GameTest
{
	static void Title(bool saved = false)
	{
		Play("boot");
		// The flag is set after boot but before the title opens at five seconds, so the title sees
		// a save.
		if (saved) PlayerPrefs.SetInt("isSaved", 1);
		Host.Run(5.1f);
	}

	[Fact]
	public void NewGameOpensHowToInStartModeAndStartBeginsTheRoom()
	{
		Title();
		Assert.True(At("Title/NewGame").activeSelf);
		Assert.False(At("Title/Continue").activeSelf);
		Assert.False(At("Title/ArrowL").activeSelf);
		// With no interstitial, the AdLoading overlay still shows and is gone a second later.
		Assert.Contains("AdManager: no interstitial", Printed);
		Assert.True(At("Singleton/AdLoading").activeSelf);
		Host.Run(1);
		Assert.False(At("Singleton/AdLoading").activeSelf);

		TapAt("Title/HowTo");
		// Opened from the HowTo button, the page has no Start; opened from NewGame, it has one.
		Assert.False(At("HowTo/Start").activeSelf);
		TapAt("HowTo/Back");
		Assert.True(At("Title").activeSelf);
		TapAt("Title/NewGame");
		Assert.True(At("HowTo/Start").activeSelf);
		TapAt("HowTo/Start", 0.1f);
		// Start shows NowLoading first, and the main scene has loaded 0.2 s later.
		Assert.True(At("NowLoading").activeSelf);
		Host.Run(0.2f);
		Assert.Equal("main", Host.SceneName);
	}

	[Fact]
	public void ASavedGameShowsContinueAndTheArrowsSwitch()
	{
		Title(saved: true);
		Assert.True(At("Title/Continue").activeSelf);
		TapAt("Title/ArrowL");
		Assert.True(At("Title/NewGame").activeSelf);
		Assert.False(At("Title/Continue").activeSelf);
		TapAt("Title/ArrowR");
		Assert.True(At("Title/Continue").activeSelf);
	}

	[Fact]
	public void InformationMoreAppsAndShareOpenTheirPagesAndBackReturns()
	{
		Title();
		TapAt("Title/MoreApp");
		TapAt("Title/Share");
		TapAt("Title/Infomation");
		TapAt("Infomation/IxveRix");
		TapAt("Infomation/BELDARA");
		Assert.Contains("[browser] " + Settings.appsURL, Printed);
		Assert.Contains("[browser] http://twitter.com/intent/tweet?text=+APP+%5BRoom+Escape+SECRETCODE3%5D", Printed);
		Assert.Contains("[browser] " + Settings.homeURL, Printed);
		Assert.Contains("[browser] http://beldara.example/", Printed);
		// Escape from the information page goes back to the title and does not quit.
		Host.ReleaseKey(KeyCode.Escape);
		Host.Run(0.1f);
		Assert.False(At("Infomation").activeSelf);
		Assert.True(At("Title").activeSelf);
		Assert.False(Host.QuitRequested);
	}

	[Fact]
	public void TheBackKeyOnTheTitleQuitsAndOnHowToGoesBack()
	{
		Title();
		TapAt("Title/HowTo");
		Host.ReleaseKey(KeyCode.Escape);
		Host.Run(0.1f);
		Assert.True(At("Title").activeSelf);
		Assert.False(Host.QuitRequested);
		// Escape on the title itself requests the quit.
		Host.ReleaseKey(KeyCode.Escape);
		Host.Run(0.1f);
		Assert.True(Host.QuitRequested);
	}
}
