using UnityEngine;
using Xunit;
using static Parts;

// The bomb.
public class BombTests : GameTest
{
	GameObject bomb, panel, room, door;

	string Clock => bomb.transform.Find("time").GetComponent<TextMesh>().text;

	void BombRoom()
	{
		Load(() => {
			GameObject frames = Obj("FrameManager");
			room = Obj("room", Obj("group", frames));
			door = Obj("door", frames.transform.GetChild(0).gameObject, false);
			bomb = Obj("bomb");
			GameObject white = Obj("white", bomb);
			white.Add<SpriteRenderer>();
			white.Add<WhiteOut>();
			bomb.Add<BombTimer>().Set("tmesh", Text("time", bomb, "").GetComponent<TextMesh>()).Set("objWhiteOut", white)
				.Set("objHintManager", Obj("hints")).Set("objFrameManager", frames).Set("frameBombDoor", door);
			panel = Obj("panel", room);
			var sprites = Obj("sprites");
			sprites.Add<ButtonSprites>().sprites = new Sprite[10];
			var buttons = new ButtonDataBomb[4];
			for (int i = 0; i < 4; i++) {
				buttons[i] = new ButtonDataBomb { button = Button("b" + i, panel), ans = i == 3 ? 2 : i == 0 ? 1 : 0 };
				buttons[i].button.Add<SpriteRenderer>();
				buttons[i].button.Add<InputPanelBombButton>()._sprites = sprites;
			}
			GameObject stop = Button("stop", panel);
			stop.Add<ButtonStop>().Set("spriteON", Obj("on", stop));
			panel.Add<InputPanelBomb>().Set("_name", "Bomb").Set("buttons", buttons).Set("buttonOk", stop).Set("objBomb", bomb)
				.Set("lampOK", Obj("lampOK", panel)).Set("lampNG", Obj("lampNG", panel));
		});
	}

	[Fact]
	public void TheRightCodeStopsTheTimerThatStartedWithThePanel()
	{
		BombRoom();
		Assert.Equal("20:00", Clock);
		Host.Run(61);
		Assert.Equal("18:59", Clock);
		foreach (string button in new[] { "b0", "b3", "b3", "stop" }) TapAt("FrameManager/group/room/panel/" + button, 0.2f);
		Assert.True(panel.transform.Find("lampOK").gameObject.activeSelf);
		Assert.Equal(1, Data("Bomb_isCleared"));
		Assert.Equal(2, PlayerPrefs.GetInt("Bomb_Num3"));
		Host.Run(10);
		Assert.Equal("18:59", Clock);
		Assert.False(bomb.transform.Find("white").gameObject.activeSelf);
		room.SetActive(false);
		room.SetActive(true);
		Assert.True(panel.transform.Find("lampOK").gameObject.activeSelf);
		Assert.True(bomb.GetComponent<BombTimer>().paused);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void AWrongCodeOrTheTimeRunningOutWhitesOutThenOnlyTheBombDoorIsShown(bool timeOut)
	{
		BombRoom();
		if (timeOut) Host.Run(1201);
		else TapAt("FrameManager/group/room/panel/stop", 0.1f);
		Assert.True(bomb.transform.Find("white").gameObject.activeSelf);
		Assert.Contains("[sound] Bomb_Long", Printed);
		Assert.Equal(0, Data("Bomb_isCleared"));
		Host.Run(6.1f);
		Assert.False(bomb.transform.Find("white").gameObject.activeSelf);
		Assert.False(room.activeSelf);
		Assert.True(door.activeSelf);
		Assert.Equal(1, bomb.transform.Find("white").GetComponent<SpriteRenderer>().material.color.a, 3);
	}
}
