/*
 * Tests that tapping scene objects with a selected inventory item drives each placement component:
 * the right item is used up, an "iss"-prefixed flag for it is set, and linked objects switch on.
 * Each test builds its scene in the callback given to Load, together with item/number pairs, then
 * acts through Select and Tap. It checks the results through Data, PlayerPrefs, Held and whether
 * objects are active.
 */
using System;
using System.Reflection;
using UnityEngine;
using Xunit;
using static Parts;

// Using the selected item.
public class UseItemTests : GameTest
{
	/// <summary>
	/// ItemManager finds no slot for an item that has been used up, so this returns false once the
	/// item is gone.
	/// </summary>
	static bool Held(string item) => ItemManager.GetSlotItem(item) != null;

	[Fact]
	public void SetItemTakesOnlyTheSelectedRightItem()
	{
		GameObject place = null;
		// place is assigned inside the lambda so that the "set" child can be parented to it.
		Load(() => (place = InFrame("place")).Add<SetItem>().Set("_item", Item("Lamp")).Set("spSet", Obj("set", place)), ("Lamp", 0), ("Gun", 1));
		Tap(place);
		Select("Gun");
		// Neither an empty selection nor the wrong item (Gun) is accepted, so the Lamp flag stays
		// 0 and Gun is still held.
		Tap(place);
		Assert.Equal(0, Data("issLamp"));
		Assert.True(Held("Gun"));

		Select("Lamp");
		Tap(place);
		Assert.Equal(1, PlayerPrefs.GetInt("issLamp"));
		Assert.False(Held("Lamp"));
		Assert.True(place.transform.Find("set").gameObject.activeSelf);
		// After a successful use the place no longer accepts taps.
		Assert.False(Host.IsTappable(place));
	}

	[Theory]
	[InlineData(typeof(SetItem_FrameMove), "Card", false)]
	[InlineData(typeof(SetTotte), "Battery", false)]
	[InlineData(typeof(SetProjector), "Lamp", false)]
	[InlineData(typeof(SetTurtle), "Sword", false)]
	[InlineData(typeof(SetItem_FrameMoveSync), "Eye1", true)]
	[InlineData(typeof(SetGun), "Gun", true)]
	[InlineData(typeof(SetItem2_Ball), "Ball", true)]
	[InlineData(typeof(DanroFire), "Piece1", true)]
	[InlineData(typeof(SetItem_Opera), "IronBall", true)]
	public void TheSelectedItemIsUsedUpSavedAndTheViewMoves(Type type, string item, bool movesAtOnce)
	{
		GameObject place = null, next = null;
		Load(() => {
			place = InFrame("place");
			next = Obj("next", null, false);
			Component c = place.AddComponent(type).Set("_item", Item(item)).Set("nextFrame", next);
			// spSet is set only on types that declare a private instance field with that name; for
			// the others GetField returns null and the step is skipped.
			if (type.GetField("spSet", BindingFlags.NonPublic | BindingFlags.Instance) != null) c.Set("spSet", Obj("set", place));
		}, (item, 0));
		Tap(place);
		Assert.Equal(0, Data("iss" + item));
		Assert.False(next.activeSelf);

		Select(item);
		Tap(place);
		// Host.Run(1) lets delayed effects run before the checks.
		Host.Run(1);
		Assert.Equal(1, PlayerPrefs.GetInt("iss" + item));
		// SetItem_Opera is the only row that keeps the item held after using it.
		Assert.Equal(type == typeof(SetItem_Opera), Held(item));
		// Rows with movesAtOnce false need a second tap before next becomes active.
		if (!movesAtOnce) Tap(place);
		Assert.True(next.activeSelf);
		// Only DanroFire also sets isFire to 1.
		Assert.Equal(type == typeof(DanroFire) ? 1 : 0, Data("isFire"));
	}

	[Fact]
	public void HammerPiecesAndEyesNeedEveryPlaceBeforeTheyAreDone()
	{
		GameObject[] hammer = new GameObject[2], piece = new GameObject[3];
		GameObject eye = null;
		Load(() => {
			for (int i = 0; i < 2; i++) (hammer[i] = InFrame("hammer" + i)).Add<SetItem_Hammer>().Set("_item", Item("Hammer")).Set("id", i + 1);
			for (int i = 0; i < 3; i++) (piece[i] = InFrame("piece" + i)).Add<SetItemZippo>().Set("_item", Item("Piece" + (i + 1))).Set("spSet", Obj("set", piece[i]));
			(eye = InFrame("eye")).Add<SetItem_MoaiEye>().Set("i", 2).Set("_item1", Item("Eye1")).Set("_item2", Item("Eye2")).Set("spSet", Obj("set", eye));
		}, ("Hammer", 0), ("Piece1", 1), ("Piece2", 2), ("Piece3", 3), ("Eye2", 4), ("Eye1", 5));
		Select("Hammer");
		Tap(hammer[0]);
		Assert.True(Held("Hammer"));
		hammer[1].transform.parent.gameObject.SetActive(true);
		Tap(hammer[1]);
		// The Hammer stays held after the first place and is used up only when the second place
		// (id 2) takes it, which sets issHammer2.
		Assert.False(Held("Hammer"));
		Assert.Equal(1, Data("issHammer2"));

		for (int i = 0; i < 3; i++) {
			// KeyOpen must not have played before any of the three pieces is placed; after the
			// third piece it has played exactly once.
			Assert.Equal(0, Times("[sound] KeyOpen"));
			Select("Piece" + (i + 1));
			Tap(piece[i]);
		}
		Assert.Equal(1, Times("[sound] KeyOpen"));
		Assert.Equal(1, PlayerPrefs.GetInt("issPiece3"));

		Select("Eye2");
		Tap(eye);
		// With i set to 2, the eye place accepts Eye2.
		Assert.Equal(1, Data("issEye2"));
		Assert.False(Held("Eye2"));
	}

	[Fact]
	public void SafeHoleProjectorSwitchLampSwitchAndSetVariableSetTheirState()
	{
		GameObject hole = null, projector = null, anim = null, lampSwitch = null, lamp = null, variable = null;
		Load(() => {
			(hole = InFrame("hole")).Add<E_SafeHole>().Set("Hole", Obj("hole", hole));
			(projector = InFrame("projector")).Add<ProjectorSwitch>().Set("_item", Item("Card")).Set("animFrame", anim = Obj("anim", null, false))
				.Set("spSetSwitch1", Obj("switch1", projector)).Set("spSetSwitch2", Obj("switch2", projector));
			lamp = Obj("lamp");
			lamp.Add<ShowItem>().Set("spSet", Obj("light", lamp)).Set("requirement", new[] { new clsRequirement { key = "isOnLamp", v = 1 } });
			(lampSwitch = InFrame("lampSwitch")).Add<LampSwitch>().Set("spriteON", Obj("on", lampSwitch)).objLamp = lamp;
			variable = Obj("variable", null, false);
			variable.Add<SetVariable>().Set("_variable", "Wheel_Num").Set("_value", 5);
		}, ("Hammer", 0), ("IronBall", 1), ("Card", 2));
		Select("IronBall");
		Tap(hole);
		// The hole rejects IronBall until the Hammer has been used on it.
		Assert.Equal(0, Data("issIronBall"));
		Select("Hammer");
		Tap(hole);
		Assert.True(hole.transform.Find("hole").gameObject.activeSelf);
		Select("IronBall");
		Tap(hole);
		Assert.Equal(1, PlayerPrefs.GetInt("issIronBall"));

		Select("Card");
		Tap(projector);
		Assert.True(projector.transform.Find("switch1").gameObject.activeSelf);
		Tap(projector);
		// The second tap with the Card sets Switch_Num to 1, and the anim frame is active after
		// Run(0.9f).
		Assert.Equal(1, Data("Switch_Num"));
		Assert.True(projector.transform.Find("switch2").gameObject.activeSelf);
		Host.Run(0.9f);
		Assert.True(anim.activeSelf);

		Tap(lampSwitch);
		// Without issLamp the switch does nothing; once it is set in Settings.data, isOnLamp meets
		// the ShowItem requirement and the light appears.
		Assert.Equal(0, Data("isOnLamp"));
		Settings.data["issLamp"] = 1;
		Tap(lampSwitch);
		Assert.True(lamp.transform.Find("light").gameObject.activeSelf);

		variable.SetActive(true);
		// Activating the object makes SetVariable store 5 under Wheel_Num.
		Assert.Equal(5, PlayerPrefs.GetInt("Wheel_Num"));
	}
}
