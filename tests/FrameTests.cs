using System;
using UnityEngine;
using Xunit;
using static Parts;

// Moving between views.
public class FrameTests : GameTest
{
	/// <summary>
	/// A one-entry requirement list that holds when the saved value of key equals v.
	/// </summary>
	static clsRequirement[] Req(string key, int v) => new[] { new clsRequirement { key = key, v = v } };

	/// <summary>
	/// An inactive root, so a test sees it only after a mover or selector shows it.
	/// </summary>
	static GameObject Hidden(string name) => Obj(name, null, false);

	[Fact]
	public void FrameMoverShowsTheNextViewWithItsSound()
	{
		GameObject mover = null, next = null;
		Load(() => {
			mover = InFrame("mover");
			next = Hidden("next");
			mover.Add<FrameMover>().Set("soundMove", Sound("move", mover)).nextFrame = next;
		});
		Tap(mover);
		Assert.True(next.activeSelf);
		// The move hides the mover's own frame.
		Assert.False(mover.activeInHierarchy);
		Assert.Contains("[sound] move", Printed);
	}

	[Theory]
	[InlineData(typeof(FrameMover_WithPushSprite))]
	[InlineData(typeof(PushClockRedButton))]
	public void APushedButtonShowsItsSpriteThenMoves(Type type)
	{
		GameObject button = null, next = null;
		Load(() => {
			button = InFrame("button");
			next = Hidden("next");
			button.AddComponent(type).Set("spriteON", Obj("on", button)).Set("nextFrame", next);
		});
		Tap(button);
		Assert.True(button.transform.Find("on").gameObject.activeSelf);
		// The pushed sprite shows at once. The move waits until the game time below has run.
		Assert.False(next.activeSelf);
		Host.Run(0.12f);
		Assert.True(next.activeSelf);
		Assert.False(button.transform.Find("on").gameObject.activeSelf);
		// Of the two types, only PushClockRedButton sets isPushClockButton.
		Assert.Equal(type == typeof(PushClockRedButton) ? 1 : 0, Data("isPushClockButton"));
	}

	[Theory]
	[InlineData(typeof(FrameMoverReq))]
	[InlineData(typeof(ReizoDButton))]
	public void ARequirementChoosesTheViewAndTheMoveSetsItsValue(Type type)
	{
		GameObject button = null, next = null, nc = null;
		Load(() => {
			button = InFrame("button");
			(next, nc) = (Hidden("next"), Hidden("nc"));
			button.AddComponent(type).Set("requirement", Req("D1_isUnlocked", 1)).Set("nextFrame", next).Set("nextFrame_NC", nc)
				.Set("soundMove_NC", Sound("locked", button)).Set("ChangeValueWithFrameMove", true).Set("variable", "isFire").Set("_value", 1);
		});
		Tap(button);
		Assert.True(nc.activeSelf);
		Assert.Contains("[sound] locked", Printed);
		// The locked path moves to nextFrame_NC without setting the value. Only the move to
		// nextFrame sets it.
		Assert.Equal(0, Data("isFire"));

		// The failed move hid the button's frame, so show it again or the second tap cannot reach
		// the button.
		button.transform.parent.gameObject.SetActive(true);
		Settings.data["D1_isUnlocked"] = 1;
		Tap(button);
		Assert.True(next.activeSelf);
		// The value is saved to PlayerPrefs, not only to Settings.data.
		Assert.Equal(1, PlayerPrefs.GetInt("isFire"));
	}

	[Fact]
	public void TheBoardMoverTriesTheSecondRequirementFirst()
	{
		GameObject button = null, next = null, next2 = null, nc = null;
		Load(() => {
			button = InFrame("button");
			(next, next2, nc) = (Hidden("next"), Hidden("next2"), Hidden("nc"));
			button.Add<FrameMoverReq_Board>().Set("requirement", Req("D1_isUnlocked", 1)).Set("requirement2", Req("D2_isUnlocked", 1))
				.Set("nextFrame", next).Set("nextFrame2", next2).Set("nextFrame_NC", nc);
		});
		GameObject frame = button.transform.parent.gameObject;
		// Neither requirement holds, so the move goes to nextFrame_NC.
		Tap(button);
		Assert.True(nc.activeSelf);
		frame.SetActive(true);
		Settings.data["D1_isUnlocked"] = 1;
		Tap(button);
		Assert.True(next.activeSelf);
		frame.SetActive(true);
		// With both requirements holding, the move goes to nextFrame2, so requirement2 wins over
		// requirement.
		Settings.data["D2_isUnlocked"] = 1;
		Tap(button);
		Assert.True(next2.activeSelf);
	}

	[Fact]
	public void SelectorsShowTheFirstViewWhoseRequirementHoldsWhenShown()
	{
		GameObject[] f = new GameObject[8];
		GameObject auto = null, selector = null, old = null, sword = null;
		Load(() => {
			for (int i = 0; i < f.Length; i++) f[i] = Hidden("f" + i);
			auto = Obj("auto", Hidden("autoFrame"));
			auto.Add<FrameMoverAuto>().Set("frames", new[] {
				new clsFrames { frame = f[0], requirement = Req("D1_isUnlocked", 1) }, new clsFrames { frame = f[1] } });
			selector = Obj("selector", Hidden("selectorFrame"));
			selector.Add<FrameSelector>().Set("reqs", new[] {
				new FrameSelectorData { frame = f[2], requirement = Req("D1_isUnlocked", 0) }, new FrameSelectorData { frame = f[3], requirement = new clsRequirement[0] } });
			old = Hidden("old");
			old.Add<FrameSelectorOLD>().Set("requirement2", Req("D1_isUnlocked", 1)).Set("requirement3", Req("D2_isUnlocked", 1))
				.Set("requirement4", Req("D3_isUnlocked", 1)).Set("requirement5", Req("Door_isUnlocked", 1))
				.Set("frame1", f[4]).Set("frame2", f[5]).Set("frame3", f[6]).Set("frame4", f[7]).Set("frame5", f[7]);
			sword = Hidden("sword");
			sword.Add<S_frameSelector>().Set("frame1", f[4]).Set("frame2", f[7]);
		});
		// Only D2 is unlocked. FrameMoverAuto skips f0 (needs D1) and shows f1, which has no
		// requirement. FrameSelector shows f2 (needs D1 = 0) and stops there. FrameSelectorOLD
		// fails requirement2 and shows frame3 = f6 by requirement3. Expected: f1, f2 and f6 shown.
		Settings.data["D2_isUnlocked"] = 1;
		// The selectors choose when they are shown, so activating their parents runs them.
		foreach (GameObject go in new[] { auto.transform.parent.gameObject, selector.transform.parent.gameObject, old }) go.SetActive(true);
		Assert.Equal(new[] { false, true, true, false, false, false, true, false }, Array.ConvertAll(f, go => go.activeSelf));
		// Each selector hides itself after choosing.
		Assert.False(auto.activeInHierarchy);
		Assert.False(selector.activeInHierarchy);
		Assert.False(old.activeSelf);

		// With issSword set, S_frameSelector shows frame2 (f7) rather than frame1 (f4).
		Settings.data["issSword"] = 1;
		sword.SetActive(true);
		Assert.True(f[7].activeSelf);
		Assert.False(f[4].activeSelf);
		Assert.False(sword.activeSelf);
	}

	[Fact]
	public void DoorAndDetachMoveByTheirStateAndManagerCommShowsOneFrame()
	{
		GameObject door = null, detach = null, shut = null, open = null, next = null, comm = null;
		Load(() => {
			door = InFrame("door");
			(shut, open, next) = (Hidden("shut"), Hidden("open"), Hidden("next"));
			door.Add<Door>().Set("_name", "Safe").Set("targetObject_NotCleared", shut).Set("targetObject_Cleared", open).Set("soundMove", Sound("creak", door));
			detach = InFrame("detach");
			detach.Add<Detach>().Set("variable", "Kiban_isDetached").nextFrame = next;
			comm = Obj("comm");
			comm.Add<ManagerComm>().Set("frames", new[] { Obj("a", comm), Obj("b", comm), Obj("c", comm) });
		});
		Tap(door);
		Assert.True(shut.activeSelf);
		door.transform.parent.gameObject.SetActive(true);
		// The cleared key is _name + "_isCleared".
		Settings.data["Safe_isCleared"] = 1;
		Tap(door);
		Assert.True(open.activeSelf);
		Assert.Contains("[sound] creak", Printed);

		Tap(detach);
		Assert.True(next.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Kiban_isDetached"));

		// ManagerComm shows only its first frame at start. ChangeFrame takes a 0-based index, so 2
		// shows "c".
		Assert.True(comm.transform.Find("a").gameObject.activeSelf);
		comm.SendMessage("ChangeFrame", 2);
		Assert.False(comm.transform.Find("a").gameObject.activeSelf);
		Assert.True(comm.transform.Find("c").gameObject.activeSelf);
	}
}
