/*
 * Covers push switches, the car and train switches that need the battery, a wheel that turns an
 * eighth per tap, and a group of helpers: mouse-up senders, calls by method name, animation event
 * methods reached by SendMessage, a shadow that follows a target, and a BGM stopper. Host.Run sets
 * the time that passes, so each check reads the state after a set span.
 */
using UnityEngine;
using Xunit;
using static Parts;

// Switches and scene helpers.
public class SwitchTests : GameTest
{
	/// <summary>
	/// Reads activeSelf of a direct child, so inactive parents do not matter.
	/// </summary>
	static bool Shown(GameObject parent, string child) => parent.transform.Find(child).gameObject.activeSelf;

	[Fact]
	public void ThePushButtonShowsItsPressedSpriteForATenthOfASecond()
	{
		GameObject button = null;
		Load(() => (button = InFrame("button")).Add<PushButton>().Set("spriteON", Obj("on", button)));
		Tap(button);
		Assert.True(Shown(button, "on"));
		// 0.12 s is just past the tenth of a second the pressed sprite stays on.
		Host.Run(0.12f);
		Assert.False(Shown(button, "on"));
	}

	[Fact]
	public void TheCarAndTrainSwitchesWorkOnlyWithTheBatterySetAndOnce()
	{
		GameObject car = null, train = null;
		GameObject[] wheels = new GameObject[3];
		Load(() => {
			(car = InFrame("car")).Add<CarPushButton>().Set("spriteON", Obj("on", car)).Set("ekisyou", Obj("screen", car));
			for (int i = 0; i < 3; i++) wheels[i] = Obj("wheel" + i);
			(train = InFrame("train")).Add<WheelRotate>().Set("spriteON", Obj("on", train)).Set("wheels", wheels);
		});
		// Without issBattery, both taps are ignored: nothing is saved, and the screen is still
		// hidden after 0.5 s.
		Tap(car);
		Tap(train);
		Host.Run(0.5f);
		Assert.Equal(0, Data("CarSwitch_isPushed"));
		Assert.Equal(0, Data("TrainSwitch_isPushed"));
		Assert.False(Shown(car, "screen"));

		Settings.data["issBattery"] = 1;
		Tap(car);
		Tap(train);
		// With the battery set, both switches save their pushed flag on the tap itself.
		Assert.Equal(1, PlayerPrefs.GetInt("CarSwitch_isPushed"));
		Assert.Equal(1, PlayerPrefs.GetInt("TrainSwitch_isPushed"));
		Host.Run(0.12f);
		// 0.12 s later the car's screen shows, with the Pi sound.
		Assert.True(Shown(car, "screen"));
		Assert.Contains("[sound] Pi", Printed);
		Host.Run(1.5f);
		Assert.Contains("[sound] Weeen", Printed);
		// By 1.5 s the train's wheels have turned to 180 and 90 degrees, with the Weeen sound.
		Assert.Equal(180, wheels[0].transform.rotation.eulerAngles.z, 1);
		Assert.Equal(90, wheels[1].transform.rotation.eulerAngles.z, 1);
		// A second tap on the already pushed train plays nothing more.
		Tap(train);
		Assert.Equal(1, Times("[sound] Weeen"));
	}

	[Fact]
	public void TheWheelTurnsAnEighthATapAndIgnoresTapsWhileTurning()
	{
		GameObject wheel = null;
		Load(() => (wheel = InFrame("wheel")).Add<WheelRotete>()._name = "Wheel");
		Tap(wheel);
		Tap(wheel);
		// The second tap comes while the first turn is running and is ignored, so Wheel_Num counts
		// one eighth.
		Assert.Equal(1, PlayerPrefs.GetInt("Wheel_Num"));
		Host.Run(0.4f);
		// One eighth is 45 degrees, from 0 to 315.
		Assert.Equal(315, wheel.transform.rotation.eulerAngles.z, 1);
		TapAt("wheelFrame/wheel", 0.14f);
		// Held 0.14 s into a new turn, the wheel is between 315 and 270; 0.26 s more ends that
		// turn.
		Assert.InRange(wheel.transform.rotation.eulerAngles.z, 270, 315);
		Host.Run(0.26f);
		// Two turns so far plus six make eight, a full circle, so Wheel_Num wraps back to 0 and
		// Zenmai is heard once per turn.
		for (int i = 0; i < 6; i++) TapAt("wheelFrame/wheel", 0.4f);
		Assert.Equal(0, Data("Wheel_Num"));
		Assert.Equal(8, Times("[sound] Zenmai"));
	}

	[Fact]
	public void MouseUpHelpersCallTheirTargetsAndAnimationsMakeTheirCalls()
	{
		GameObject send = null, target = null, call = null, named = null, anim = null, moai = null, shadow = null, follow = null, howTo = null;
		Load(() => {
			target = Obj("target");
			target.Add<ShowItem>().Set("spSet", Obj("sp", target, false)).Set("requirement", new[] { new clsRequirement { key = "issLamp", v = 1 } });
			(send = InFrame("send")).Add<SendOnMouseUp>().Set("target", Obj("pushed", target)).Set("req", new[] { new clsRequirement { key = "isOnLamp", v = 1 } });
			target.transform.Find("pushed").gameObject.Add<PushButton>().Set("spriteON", Obj("on", target.transform.Find("pushed").gameObject));
			call = Call("call", target, target, "OnEnable");
			named = Button("Show", Obj("parent"));
			named.transform.parent.gameObject.Add<ShowItem>().Set("spSet", Obj("shown", named.transform.parent.gameObject, false)).Set("requirement", new clsRequirement[0]);
			// The button is named Show with kind Parent; tapping it is expected to show the
			// parent's "shown" child, whose ShowItem has no requirement.
			named.Add<OnMouseUp>().Set("kind", eOnMouseUpKind.Parent);
			howTo = Obj("howTo");
			howTo.Add<GUIHowTo>().Set("buttonStart", Obj("start", howTo)).Set("buttonBack", Obj("back", howTo));
			anim = Obj("anim");
			anim.Add<AnimationSub>().Set("sound", new[] { Sound("roar", anim) }).Set("sms", new[] {
				new SendMessageData { obj = target, func = "OnEnable", variable = "" }, new SendMessageData { obj = howTo, func = "Show", variable = "BACK" } });
			moai = Obj("moai");
			moai.Add<AnimationSubMoai>().Set("arm1", Obj("arm1", moai)).Set("arm2", Obj("arm2", moai)).Set("futa1", Obj("futa1", moai)).Set("futa2", Obj("futa2", moai));
			(shadow = Obj("shadow")).Add<moveShadow>().Set("target", (follow = Obj("follow")).transform);
			InFrame("stop").Add<StopBGM>().Set("bgm", At("Singleton/BGM").GetComponent<AudioSource>());
		});
		GameObject pushed = target.transform.Find("pushed").gameObject;
		Tap(send);
		Assert.False(Shown(pushed, "on"));
		Settings.data["isOnLamp"] = 1;
		Tap(send);
		Assert.True(Shown(pushed, "on"));

		Tap(named);
		Assert.True(named.transform.parent.Find("shown").gameObject.activeSelf);
		Settings.data["issLamp"] = 1;
		// OnEnable sent straight to target shows sp once issLamp is 1; the call object sends
		// OnEnable again after the flag is cleared, hiding sp.
		target.SendMessage("OnEnable");
		Assert.True(Shown(target, "sp"));
		Settings.data["issLamp"] = 0;
		Tap(call);
		Assert.False(Shown(target, "sp"));

		// PlaySound 0 plays the first sound, roar; _SendMessage 1 sends Show with "BACK" to howTo,
		// hiding its start button; _SendMessage 0 sends OnEnable to target.
		anim.SendMessage("PlaySound", 0);
		Assert.Contains("[sound] roar", Printed);
		anim.SendMessage("_SendMessage", 1);
		Assert.False(Shown(howTo, "start"));
		Settings.data["issLamp"] = 1;
		anim.SendMessage("_SendMessage", 0);
		Assert.True(Shown(target, "sp"));

		moai.SendMessage("ShowFuta2");
		// ShowFuta2 leaves only futa2 active out of the four parts.
		Assert.Equal(new[] { false, false, false, true }, System.Array.ConvertAll(new[] { "arm1", "arm2", "futa1", "futa2" }, c => Shown(moai, c)));

		follow.transform.position = new Vector3(3, 1, 0);
		Host.Run(Host.FrameSeconds);
		// After one frame, the shadow takes the target's x of 3 but keeps y at 0, not the target's
		// 1.
		Assert.Equal(3, shadow.transform.position.x);
		Assert.Equal(0, shadow.transform.position.y);

		SoundManager.PlayBGM();
		// The stop object, tapped in its frame, stops the BGM started just before.
		TapAt("stopFrame/stop");
		Assert.False(At("Singleton/BGM").GetComponent<AudioSource>().isPlaying);
	}
}
