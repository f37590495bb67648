/*
 * Builds each kind of code panel under "<name>Frame/panel" with OK and NG lamps and a hidden next
 * view, presses its buttons by path, and checks the clear: lampOK on, lampNG off,
 * "<name>_isCleared" saved, and the next view opening either on a later press or at once.
 * ShowAgain hides and shows the frame to check that a cleared panel stays cleared when shown
 * again. Panel keeps the new panel and next view in fields that PanelButton, Press and Cleared
 * read, so Panel must run first, and the knob test swaps the field between two panels.
 */
using UnityEngine;
using Xunit;
using static Parts;

// The code panels.
public class PanelTests : GameTest
{
	/// <summary>
	/// Both are set by the latest Panel call, so after building two panels they refer to the
	/// second.
	/// </summary>
	GameObject panel, next;

	// A panel in its frame, with its two lamps and the view it opens.
	T Panel<T>(string name) where T : Component
	{
		// Press builds its path from the frame's name, so the frame must be named name + "Frame".
		panel = Obj("panel", Obj(name + "Frame"));
		next = Obj("next", null, false);
		return panel.Add<T>().Set("_name", name).Set("lampOK", Obj("lampOK", panel)).Set("lampNG", Obj("lampNG", panel)).Set("nextFrame", next);
	}

	/// <summary>
	/// A ButtonSprites object holding count sprites named sprite0, sprite1 and so on, which image,
	/// item and knob buttons take as their pictures.
	/// </summary>
	static GameObject Sprites(int count)
	{
		var sprites = new Sprite[count];
		for (int i = 0; i < count; i++) sprites[i] = new Sprite { name = "sprite" + i };
		GameObject go = Obj("sprites");
		go.Add<ButtonSprites>().sprites = sprites;
		return go;
	}

	GameObject PanelButton<T>(string name, GameObject sprites = null) where T : Component
	{
		GameObject button = Button(name, panel);
		button.Add<SpriteRenderer>();
		T c = button.Add<T>();
		// Unity's object-to-bool test is false for null, so buttons built without sprites, such as
		// the number keys, get no _sprites.
		if (sprites) c.Set("_sprites", sprites);
		return button;
	}

	/// <summary>
	/// Both lamps are checked, so a panel showing both or neither does not count as cleared.
	/// </summary>
	bool Cleared => panel.transform.Find("lampOK").gameObject.activeSelf && !panel.transform.Find("lampNG").gameObject.activeSelf;

	void ShowAgain()
	{
		panel.transform.parent.gameObject.SetActive(false);
		panel.transform.parent.gameObject.SetActive(true);
	}

	/// <summary>
	/// The seconds go to TapAt with the tap; the arrow test passes 0.1 and 1.5 to look at the knob
	/// during and after a turn.
	/// </summary>
	void Press(string button, float seconds = 0.2f) => TapAt(panel.transform.parent.name + "/panel/" + button, seconds);

	[Fact]
	public void TheNumberPanelClearsWithItsCodeSavesAndOpens()
	{
		Load(() => {
			InputPanelNum num = Panel<InputPanelNum>("Maho").Set("ans", "314").Set("OpenAfterClear", true).Set("soundNG", Sound("ng", panel));
			num.Set("_text", new[] { Text("d0", panel, "").GetComponent<TextMesh>(), Text("d1", panel, "").GetComponent<TextMesh>(), Text("d2", panel, "").GetComponent<TextMesh>() });
			foreach (string v in new[] { "1", "3", "4", "ok" }) PanelButton<InputPanelNumButton>(v).GetComponent<InputPanelNumButton>().Set("v", v);
		});
		// "134" does not match "314": the NG sound plays, no clear, and the first digit display is
		// emptied.
		foreach (string v in new[] { "1", "3", "4", "ok" }) Press(v);
		Assert.Contains("[sound] ng", Printed);
		Assert.False(Cleared);
		Assert.Equal("", panel.transform.Find("d0").GetComponent<TextMesh>().text);
		// Four digits then ok still clear against the three-digit answer, and after re-showing the
		// first display reads "3".
		foreach (string v in new[] { "3", "1", "4", "1", "ok" }) Press(v);
		Assert.True(Cleared);
		Assert.Equal(1, PlayerPrefs.GetInt("Maho_isCleared"));
		ShowAgain();
		Assert.True(Cleared);
		Assert.Equal("3", panel.transform.Find("d0").GetComponent<TextMesh>().text);
		// Once cleared with OpenAfterClear, a press of any button opens next.
		Press("1");
		Assert.True(next.activeSelf);
	}

	[Fact]
	public void TheImagePanelTurnsItsPicturesAndClearsOnOk()
	{
		GameObject clock = null;
		Load(() => {
			clock = Obj("clock");
			clock.Add<clockPanel>().Set("objs", new[] { Obj("hand", clock) });
			InputPanelImage image = Panel<InputPanelImage>("SmallSafe").Set("okButton", true).Set("OpenAfterClear", true).Set("soundNG", Sound("ng", panel))
				.Set("SendMessageWithClear", true).Set("arrSendMessageWithClear", new[] { new clsSendMessageWithClear { obj = clock, func = "hideAll" } });
			GameObject sprites = Sprites(4);
			var buttons = new ButtonData[2];
			for (int i = 0; i < 2; i++) {
				// Two picture buttons over four sprites, with answers 1 and 3; each has up and
				// down children.
				buttons[i] = new ButtonData { button = PanelButton<InputPanelImageButton>("img" + i, sprites), ans = i == 0 ? 1 : 3 };
				Button("up", buttons[i].button).Add<ButtonUpDown>();
				Button("down", buttons[i].button).Add<ButtonUpDown>();
			}
			image.Set("buttons", buttons).Set("buttonOk", PanelButton<ButtonOk>("ok"));
			PanelButton<ButtonOpen>("open");
		});
		Press("img0/up");
		// img0 is now 1 but img1 is still at its first picture, not 3, so ok gives NG.
		Press("ok");
		Assert.Contains("[sound] ng", Printed);
		Assert.False(Cleared);
		Press("img1/down");
		// Down from the first of four pictures wraps to the last, sprite3, which is img1's answer.
		Assert.Equal("sprite3", panel.transform.Find("img1").GetComponent<SpriteRenderer>().sprite.name);
		Press("open");
		// Before the clear, the open button does nothing.
		Assert.False(next.activeSelf);
		Press("ok");
		Assert.True(Cleared);
		Assert.Equal(1, PlayerPrefs.GetInt("SmallSafe_isCleared"));
		// SmallSafe_Num1 keeps img1's value, 3.
		Assert.Equal(3, PlayerPrefs.GetInt("SmallSafe_Num1"));
		// With SendMessageWithClear, clearing sends hideAll to the clock, hiding its hand.
		Assert.False(clock.transform.Find("hand").gameObject.activeSelf);
		ShowAgain();
		Assert.True(Cleared);
		Press("open");
		Assert.True(next.activeSelf);
	}

	[Fact]
	public void TheItemPanelTakesItemsIntoItsButtonsAndGivesThemBack()
	{
		Load(() => {
			// Board1 answers 1 and Board2 answers 2; Lamp, in slot 2, is not one of the panel's
			// items.
			InputPanelItem item = Panel<InputPanelItem>("Board").Set("_items", new[] { Item("Board1"), Item("Board2") });
			GameObject sprites = Sprites(3);
			item.Set("buttons", new[] {
				new ButtonDataItem { button = PanelButton<InputPanelItemButton>("b0", sprites), ans = 1 },
				new ButtonDataItem { button = PanelButton<InputPanelItemButton>("b1", sprites), ans = 2 } });
		}, ("Board1", 0), ("Board2", 1), ("Lamp", 2));
		// Lamp is refused by b0 and stays in its slot, while Board2 is taken into b0 and leaves
		// the slots.
		foreach (string item in new[] { "Lamp", "Board2" }) {
			Select(item);
			Press("b0");
		}
		Assert.NotNull(ItemManager.GetSlotItem("Lamp"));
		Assert.Null(ItemManager.GetSlotItem("Board2"));
		// Pressing b0 again gives Board2 back to the slots.
		Press("b0");
		Assert.NotNull(ItemManager.GetSlotItem("Board2"));
		Assert.False(Cleared);
		// Board1 in b0 and Board2 in b1 match answers 1 and 2 and clear, and Board_Num1 saves b1's
		// 2.
		foreach ((string item, string button) in new[] { ("Board1", "b0"), ("Board2", "b1") }) {
			Select(item);
			Press(button);
		}
		Assert.True(Cleared);
		Assert.Equal(1, PlayerPrefs.GetInt("Board_isCleared"));
		Assert.Equal(2, PlayerPrefs.GetInt("Board_Num1"));
	}

	[Fact]
	public void TheSequencePanelClearsOnTheLastTapsInOrder()
	{
		GameObject clock = null;
		Load(() => {
			clock = Obj("clock");
			clock.Add<clockPanel>().Set("objs", new[] { Obj("at0", clock), Obj("at1", clock) });
			// Answer 0, 1, 0 is button s0, then s1, then s0; with OpenAfterClearAuto, next opens
			// at the clear with no further press.
			Panel<InputPanelSeq>("Safe").Set("ans", new[] { 0, 1, 0 }).Set("OpenAfterClear", true).Set("OpenAfterClearAuto", true)
				.Set("SendMessageOnButtonTapped", true).Set("objSendMessageOnButtonTapped", clock)
				.Set("buttons", new[] { new ButtonSeqData { button = PanelButton<InputPanelSeqButton>("s0") }, new ButtonSeqData { button = PanelButton<InputPanelSeqButton>("s1") } });
		});
		// s1, s0, s1 ends in 1, 0, 1, so no clear; adding s0 makes the last three 0, 1, 0, which
		// clears.
		foreach (string button in new[] { "s1", "s0", "s1" }) Press(button);
		// With SendMessageOnButtonTapped, the clock hears each tap; after s1, its at1 child is
		// active.
		Assert.True(clock.transform.Find("at1").gameObject.activeSelf);
		Assert.False(Cleared);
		Press("s0");
		Assert.Equal(1, PlayerPrefs.GetInt("Safe_isCleared"));
		Assert.True(next.activeSelf);
		ShowAgain();
		Assert.True(Cleared);
	}

	[Fact]
	public void TheKnobPanelClearsWhenShownWithItsKnobsOpenAndOpensAfter()
	{
		GameObject allOff = null;
		Load(() => {
			// Gear is built first and opens after all its knobs are tapped off; Kiban is built
			// last, so the panel and next fields refer to Kiban after Load.
			foreach (string name in new[] { "Gear", "Kiban" }) {
				InputPanelTsumami knobs = Panel<InputPanelTsumami>(name).Set("OpenAfterAllTappedOff", name == "Gear")
					.Set("sounds", new[] { Sound("turn", panel), Sound("ok", panel), Sound("open", panel) });
				GameObject sprites = Sprites(1);
				knobs.Set("buttons", new[] { new ButtonTsumamiData { button = PanelButton<InputPanelTsumamiButton>("k0", sprites) },
					new ButtonTsumamiData { button = PanelButton<InputPanelTsumamiButton>("k1", sprites) } });
				// Keeps the first panel built, Gear.
				allOff ??= panel;
			}
			// Kiban's k0 starts at 30 degrees, and the test checks that loading keeps that
			// rotation.
			panel.transform.Find("k0").rotation = Quaternion.Euler(0, 0, 30);
		});
		GameObject kiban = panel;
		Assert.Equal(30, kiban.transform.Find("k0").rotation.eulerAngles.z, 1);
		panel = allOff;
		// On Gear, tapping k0 turns it to rotation 0 but does not clear Gear.
		Press("k0");
		Assert.False(Cleared);
		Assert.Equal(0, panel.transform.Find("k0").GetComponent<InputPanelTsumamiButton>().GetRotation());
		// Kiban is expected cleared and saved without any press of its own.
		panel = kiban;
		Assert.True(Cleared);
		Assert.Equal(1, PlayerPrefs.GetInt("Kiban_isCleared"));
		Press("k1");
		Assert.True(next.activeSelf);
		// Pressing Kiban's k1 opens its next view with the open sound.
		Assert.Contains("[sound] open", Printed);
		ShowAgain();
		Assert.True(Cleared);
	}

	// A panel that keeps its data shows the clear saved before a restart from its first showing on.
	[Fact]
	public void AKnobPanelKeepingItsDataIsClearedWhenShownAfterARestart()
	{
		// The clear is saved before Load; with notDeleteData and reScene, the panel shows cleared
		// at once, and the first press opens next.
		PlayerPrefs.SetInt("Kiban_isCleared", 1);
		Load(() => Panel<InputPanelTsumami>("Kiban").Set("notDeleteData", true).Set("reScene", true).Set("OpenAfterClear", true)
			.Set("OpenAfterAllTappedOff", true).Set("sounds", new[] { Sound("turn", panel), Sound("ok", panel), Sound("open", panel) })
			.Set("buttons", new[] { new ButtonTsumamiData { button = PanelButton<InputPanelTsumamiButton>("k0", Sprites(1)) } }));
		Assert.True(Cleared);
		Press("k0");
		Assert.True(next.activeSelf);
	}

	[Fact]
	public void TheTwoArrowPanelTurnsItsKnobAndClearsOnTheRightTurns()
	{
		GameObject knob = null;
		Load(() => {
			// Answer 0, 0, 1 is left, left, right, and the knob turns with each arrow press.
			InputPanel arrows = Panel<InputPanel>("Woodbox2").Set("ans", new[] { 0, 0, 1 }).Set("tsumami", knob = Obj("knob", panel)).Set("OpenAfterClear", true);
			GameObject sprites = Sprites(1);
			arrows.Set("buttons", new[] { new ButtonTsumamiData { button = PanelButton<InputPanelTsumamiButton>("left", sprites) },
				new ButtonTsumamiData { button = PanelButton<InputPanelTsumamiButton>("right", sprites) } }).Set("soundNG", Sound("ng", panel));
		});
		Press("left", 0.1f);
		// The arrow cannot be tapped while the knob is still turning, 0.1 s in.
		Assert.False(Host.IsTappable(At("Woodbox2Frame/panel/left")));
		Host.Run(0.3f);
		// One left turn gives 45 degrees.
		Assert.Equal(45, knob.transform.rotation.eulerAngles.z, 1);
		foreach (string arrow in new[] { "right", "right" }) Press(arrow, 1.5f);
		// Left, right, right does not match 0, 0, 1, so NG plays and the knob goes back to 0.
		Assert.Contains("[sound] ng", Printed);
		Assert.Equal(0, knob.transform.rotation.eulerAngles.z, 1);
		Assert.False(Cleared);
		// Left, left, right matches and clears.
		foreach (string arrow in new[] { "left", "left", "right" }) Press(arrow, 1.5f);
		Assert.True(Cleared);
		Assert.Equal(1, PlayerPrefs.GetInt("Woodbox2_isCleared"));
		ShowAgain();
		Assert.True(Cleared);
		// Once cleared, any arrow press opens next.
		Press("left");
		Assert.True(next.activeSelf);
	}
}
