/*
 * Sets up pick-up objects and show/hide components in a loaded frame, taps them, and checks slot
 * contents, the saved "Items" string, per-item flags and which objects are active. PickUp builds
 * each pickable object with a "sprite" child and a component of the given type that points at an
 * item. The tuples passed to Load name each item with its slot, which the saved string bears out.
 */
using UnityEngine;
using Xunit;
using static Parts;

// The inventory.
public class ItemTests : GameTest
{
	/// <summary>
	/// The shown flag goes to InFrame, and the "sprite" child is what the first test checks is
	/// hidden after pick up.
	/// </summary>
	static GameObject PickUp<T>(string item, bool shown = true) where T : Component
	{
		GameObject pick = InFrame("pick" + item, shown);
		Obj("sprite", pick);
		pick.AddComponent<T>().Set("_item", Item(item));
		return pick;
	}

	/// <summary>
	/// A slot counts as selected when its "frame" child is active.
	/// </summary>
	static bool Selected(int slot) => At("ItemManager/slots/slot" + slot + "/frame").activeSelf;

	[Fact]
	public void AnItemIsPickedUpOnceIntoItsSlotWithItsDetailAndSaved()
	{
		GameObject pick = null;
		Load(() => pick = PickUp<GetItem>("KeyD1"), ("KeyD1", 3));
		Tap(pick);
		Assert.Equal("KeyD1", ItemManager.GetSlotItem("KeyD1").sr.sprite.name);
		Assert.True(At("ItemManager/ItemDetail").activeSelf);
		// One comma-separated entry per slot, six in all; KeyD1 in slot 3 gives three empty
		// entries before it and two after.
		Assert.Equal(",,,KeyD1,,", PlayerPrefs.GetString("Items"));
		// After pick up, the item's isv flag is 0 and the pick's sprite is hidden.
		Assert.Equal(0, PlayerPrefs.GetInt("isvKeyD1"));
		Assert.False(pick.transform.Find("sprite").gameObject.activeSelf);
		// A second tap on the same pick adds nothing, so the Get sound is heard once.
		Tap(pick);
		Assert.Equal(1, Times("[sound] Get"));

		TapAt("ItemManager/ItemDetail/close");
		Assert.False(At("ItemManager/ItemDetail").activeSelf);
		// The mag button opens the detail only while an item is selected.
		TapAt("ItemManager/mag");
		Assert.False(At("ItemManager/ItemDetail").activeSelf);
		TapAt("ItemManager/slots/slot3");
		Assert.True(Selected(3));
		Assert.Equal("KeyD1", ItemManager.GetSelectItemName());
		TapAt("ItemManager/mag");
		Assert.True(At("ItemManager/ItemDetail").activeSelf);
		Assert.Equal("KeyD1", At("ItemManager/ItemDetail/image").GetComponent<SpriteRenderer>().sprite.name);
		// Tapping the selected slot deselects it, and tapping slot0, which holds nothing, selects
		// nothing.
		TapAt("ItemManager/slots/slot3");
		Assert.False(Selected(3));
		TapAt("ItemManager/slots/slot0");
		Assert.False(Selected(0));
	}

	[Fact]
	public void CatMemoAndRequiredItemsArePickedUpByTheirRules()
	{
		GameObject cat = null, memo = null, req = null, next = null;
		Load(() => {
			cat = PickUp<GetCat>("Lamp");
			memo = PickUp<GetItem_Memo2>("Memo2");
			next = Obj("next", null, false);
			memo.GetComponent<GetItem_Memo2>().Set("sync", true).Set("nextFrame", next);
			req = InFrame("req");
			req.Add<GetItemReq>().Set("_item", Item("Memo1")).Set("requirement", new[] { new clsRequirement { key = "isOnLamp", v = 1 } }).sp = Obj("sprite", req);
		}, ("Lamp", 0), ("Memo2", 1), ("Memo1", 2));
		// The GetCat pick puts Lamp in its slot and sets isvLamp to 0, like a plain pick up.
		Tap(cat);
		Assert.Equal("Lamp", ItemManager.GetSlotItem("Lamp").itemName);
		Assert.Equal(0, Data("isvLamp"));

		Tap(memo);
		Assert.Equal("Memo2", ItemManager.GetSlotItem("Memo2").itemName);
		// With sync on, picking the memo also opens nextFrame, and the memo stays untappable after
		// its frame is shown again.
		Assert.True(next.activeSelf);
		memo.transform.parent.gameObject.SetActive(true);
		Assert.False(Host.IsTappable(memo));

		// The requirement isOnLamp == 1 is not met yet, so Memo1 does not reach a slot.
		Tap(req);
		Assert.Null(ItemManager.GetSlotItem("Memo1"));
		Settings.data["isOnLamp"] = 1;
		// The frame is hidden and shown again after the flag is set, and only then does the second
		// tap succeed.
		req.transform.parent.gameObject.SetActive(false);
		req.transform.parent.gameObject.SetActive(true);
		Tap(req);
		Assert.Equal(0, Data("isvMemo1"));
		Assert.NotNull(ItemManager.GetSlotItem("Memo1"));
	}

	[Fact]
	public void ObjectsAreShownOrHiddenByTheSavedState()
	{
		// Five targets, one per component kind, all start inactive and are checked by index.
		GameObject[] shown = new GameObject[5];
		GameObject group = null;
		Load(() => {
			group = Obj("group", null, false);
			var req = new[] { new clsRequirement { key = "issLamp", v = 1 } };
			for (int i = 0; i < shown.Length; i++) shown[i] = Obj("sp" + i, null, false);
			Obj("hide", group).Add<HideItem>().Set("spSet", shown[0]).Set("requirement", req);
			Obj("show", group).Add<ShowItem>().Set("spSet", shown[1]).Set("requirement", req);
			Obj("board", group).Add<ShowItem_Board>().Set("spSet", shown[2]).Set("no", 1);
			Obj("object", group).Add<ShowGameObject>().Set("obj", shown[3]).Set("preRequestment", req);
			Obj("bomb", group).Add<BombHint2>().Set("hint2", shown[4]);
		});
		group.SetActive(true);
		// Before any flag is set, only HideItem's target shows; ShowItem and ShowGameObject wait
		// for issLamp, ShowItem_Board for Board_Num1 and BombHint2 for issBall.
		Assert.Equal(new[] { true, false, false, false, false }, System.Array.ConvertAll(shown, go => go.activeSelf));
		// The group is hidden before the flags change and shown afterwards, so each component's
		// state is read again when it is enabled.
		group.SetActive(false);
		foreach (string key in new[] { "issLamp", "Board_Num1", "issBall" }) Settings.data[key] = 1;
		group.SetActive(true);
		Assert.Equal(new[] { false, true, true, true, true }, System.Array.ConvertAll(shown, go => go.activeSelf));
	}
}
