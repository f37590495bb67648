/*
 * Checks a keyhole, a door keyhole and screws. Each needs its item in a slot and selected; then it
 * saves an unlock flag, uses up the item, and on a later tap moves on. Without the selected item,
 * the keyhole and door play their locked sound and a screw stays put.
 */
using UnityEngine;
using Xunit;
using static Parts;

// Locks.
public class LockTests : GameTest
{
	[Fact]
	public void KeyPickedUpAndSelectedUnlocksTheKeyHoleThenItMoves()
	{
		GameObject pickUp = null, keyHole = null, next = null;
		Load(() => {
			GameObject key = Item("KeyD1");
			pickUp = InFrame("pickUp");
			Obj("sprite", pickUp);
			pickUp.Add<GetItem>().Set("_item", key);
			keyHole = InFrame("keyHole");
			next = Obj("next", null, false);
			keyHole.Add<KeyHole>().Set("_name", "D1").Set("key", key).Set("nextFrame", next).Set("soundLocked", Sound("locked", keyHole));
		}, ("KeyD1", 0));
		Tap(pickUp);
		// The key is in slot 0 but not selected, so the keyhole only plays its locked sound and
		// nothing is saved.
		Tap(keyHole);
		Assert.Contains("[sound] locked", Printed);
		Assert.Equal(0, Data("D1_isUnlocked"));

		// Selecting slot0 and tapping again unlocks the hole, saves D1_isUnlocked and removes the
		// key from the slots.
		Tap(GameObject.Find("slot0"));
		Tap(keyHole);
		Assert.Equal(1, PlayerPrefs.GetInt("D1_isUnlocked"));
		Assert.Null(ItemManager.GetSlotItem("KeyD1"));
		// Once unlocked, the next tap opens nextFrame and the keyhole's own view is no longer
		// active.
		Tap(keyHole);
		Assert.True(next.activeSelf);
		Assert.False(keyHole.activeInHierarchy);
	}

	[Fact]
	public void KeyHoleQDoorUnlocksWithTheSelectedKeyThenMovesByItsClearedState()
	{
		GameObject door = null, next = null, cleared = null;
		Load(() => {
			GameObject key = Item("KeyReizoD");
			door = InFrame("door");
			(next, cleared) = (Obj("next", null, false), Obj("cleared", null, false));
			door.Add<KeyHoleQDoor>().Set("_name", "ReizoD").Set("key", key).Set("nextFrame", next).Set("nextFrame_cleared", cleared)
				.Set("soundLocked", Sound("locked", door)).Set("spLocked", Obj("spLocked", door)).Set("spUnlocked", Obj("spUnlocked", door));
		}, ("KeyReizoD", 1));
		// The key goes straight into slot 1 through ShowItem rather than through a pick up.
		ItemManager.ShowItem("KeyReizoD");
		Tap(door);
		Assert.Contains("[sound] locked", Printed);
		// spLocked shows while the door is locked, and spUnlocked after.
		Assert.True(door.transform.Find("spLocked").gameObject.activeSelf);

		Tap(GameObject.Find("slot1"));
		Tap(door);
		Assert.Equal(1, Data("ReizoD_isUnlocked"));
		Assert.True(door.transform.Find("spUnlocked").gameObject.activeSelf);
		Tap(door);
		Assert.True(next.activeSelf);

		// With ReizoD_isCleared set and the frame shown again, the door opens nextFrame_cleared
		// instead and saves ReizoD_isDetached.
		Settings.data["ReizoD_isCleared"] = 1;
		door.transform.parent.gameObject.SetActive(true);
		Tap(door);
		Assert.True(cleared.activeSelf);
		Assert.Equal(1, Data("ReizoD_isDetached"));
	}

	[Fact]
	public void EachScrewComesOffOnlyWithTheDriverAndAllOffIsSaved()
	{
		GameObject[] screws = new GameObject[2];
		Load(() => {
			GameObject driver = Item("ScrewDriver");
			GameObject manager = Obj("manager");
			// Two screws under the manager, each a tappable button; the driver sits in slot 2.
			for (int i = 0; i < screws.Length; i++) (screws[i] = Button("screw" + i, manager)).Add<Screw>();
			manager.Add<ScrewManager>().Set("_name", "Screw").Set("driver", driver).Set("screws", screws).Set("isDriverHide", true);
		}, ("ScrewDriver", 2));
		ItemManager.ShowItem("ScrewDriver");
		Tap(screws[0]);
		// Without the driver selected, the screw stays on.
		Assert.True(screws[0].activeSelf);

		Tap(GameObject.Find("slot2"));
		Tap(screws[0]);
		Assert.False(screws[0].activeSelf);
		Assert.Equal(0, Data("isvScrew0"));
		// One screw off out of two does not set Screw_isAllDetached.
		Assert.Equal(0, Data("Screw_isAllDetached"));
		Tap(screws[1]);
		Assert.Equal(1, PlayerPrefs.GetInt("Screw_isAllDetached"));
		// With isDriverHide set, the driver leaves the slots once every screw is off.
		Assert.Null(ItemManager.GetSlotItem("ScrewDriver"));
	}
}
