/*
 * Plays from boot through the title's NewGame and HowTo's Start into the main scene, moves to the
 * shelf, picks up KeyD1, then checks what going back to the title and continuing or starting anew
 * restore. Continue brings back the saved CurrentFrame view and the item slots; a new game starts
 * again from view N with empty slots.
 */
using UnityEngine;
using Xunit;
using static Parts;

// Into the room, back to the title, and continue.
public class RoomTests : GameTest
{
	static void NewGame()
	{
		// 5.1 s is past the boot scene's five-second wait for the title.
		Play("boot", 5.1f);
		TapAt("Title/NewGame");
		TapAt("HowTo/Start");
	}

	/// <summary>
	/// Null when slot 0 has no sprite, as after a new game.
	/// </summary>
	static string Slot0 => At("ItemManager/slots/slot0/item_img").GetComponent<SpriteRenderer>().sprite?.name;

	[Fact]
	public void ContinueOpensTheLastViewShownWithTheItemsInTheirSlots()
	{
		NewGame();
		Assert.Equal("main", Host.SceneName);
		Assert.True(At("FrameManager/room/N").activeSelf);
		TapAt("FrameManager/room/N/toShelf");
		TapAt("FrameManager/room/Shelf/KeyD1");
		Assert.Equal("Shelf", PlayerPrefs.GetString("CurrentFrame"));
		TapAt("GUI/BackToTitle");
		Assert.Equal("title", Host.SceneName);
		// Back at the title, the saved game shows Continue.
		Assert.True(At("Title/Continue").activeSelf);

		TapAt("Title/Continue");
		Assert.Equal("main", Host.SceneName);
		Assert.True(At("FrameManager/room/Shelf").activeSelf);
		Assert.False(At("FrameManager/room/N").activeSelf);
		Assert.Equal("KeyD1", Slot0);
	}

	[Fact]
	public void ANewGameForgetsTheSavedRoom()
	{
		NewGame();
		TapAt("FrameManager/room/N/toShelf");
		TapAt("FrameManager/room/Shelf/KeyD1");
		// Releasing escape in the room goes back to the title within half a second.
		Host.ReleaseKey(KeyCode.Escape);
		Host.Run(0.5f);
		Assert.Equal("title", Host.SceneName);
		// ArrowL swaps Continue for NewGame.
		TapAt("Title/ArrowL");
		TapAt("Title/NewGame");
		TapAt("HowTo/Start");
		Assert.True(At("FrameManager/room/N").activeSelf);
		Assert.Null(Slot0);
		// The key's isv flag is back to 1 in the new game.
		Assert.Equal(1, Data("isvKeyD1"));
	}

	[Fact]
	public void MoreAppsOpensTheDeveloperPage()
	{
		NewGame();
		TapAt("GUI/MoreApp");
		Assert.Contains("[browser] " + Settings.appsURL, Printed);
	}
}
