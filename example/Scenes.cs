/*
 * Builds the four scenes in code and hands each builder to Host by name through Register. Each
 * builder makes GameObjects through Parts, adds the game's components and wires each one by
 * passing a field name and a value to Set. Boot makes the managers and the ad, SNS and loading
 * objects. Title makes the title with its HowTo and Infomation panels. Main makes a one-room
 * puzzle of frames, a key, a lock, a number panel and hints, and ed makes the ending screen.
 * Renaming or reparenting an object changes the paths that Parts.At and Transform.Find resolve.
 */
using UnityEngine;
using UnityEngine.UI;
using static Parts;

// The game's scenes, each the smallest that lets the README's session be played, built in code
// from the game's own components as Unity's scene files would wire them.
public static class Scenes
{
	public static void Register()
	{
		// These names are what Host.LoadScene takes, and Program loads "boot" first.
		Host.Register("boot", Boot);
		Host.Register("title", Title);
		Host.Register("main", MainScene);
		Host.Register("ed", Ed);
	}

	static void Boot()
	{
		// Must run before the Find below, which looks up the Singleton that Managers creates, so
		// the ad objects can be hung under it.
		Managers();
		GameObject singleton = GameObject.Find("Singleton");
		GameObject loading = Obj("AdLoading", singleton);
		loading.Add<GUIAdLoading>().Set("img", Text("img", loading, "(ad loading)"));
		Obj("AdManager", singleton).Add<AdManager>().Set("adLoading", loading);
		Obj("AdManagerReward", singleton).Add<AdManagerReward>();
		// Created at root level, not under the Singleton like the ad objects.
		Obj("SNSManager").Add<SNSManager_>();
		Text("Loading", null, "Loading...").Add<RotationLoading>();
	}

	static void Title()
	{
		// Active from the start here, whereas the main and ed scenes create their NowLoading
		// inactive.
		GameObject nowloading = Text("NowLoading", null, "Now Loading...");
		nowloading.Add<GUINowloading>();
		GameObject title = Obj("Title");
		// HowTo and Infomation are root objects, not children of Title, and start inactive.
		// GUITitle and the panels' own components reach each other only through the fields wired
		// below.
		GameObject howTo = Obj("HowTo", null, false);
		GameObject info = Obj("Infomation", null, false);
		title.Add<GUITitle>().Set("guiHowTo", howTo).Set("guiInfomation", info).Set("nowloading", nowloading)
			.Set("buttonNEWGAME", GuiButton("NewGame", title, "NEW GAME", "はじめから"))
			.Set("buttonCONTINUE", GuiButton("Continue", title, "CONTINUE", "つづきから"))
			.Set("buttonArrowL", ArrowButton("ArrowL", title)).Set("buttonArrowR", ArrowButton("ArrowR", title));
		// These four set only kind Parent and no callFunction, unlike the arrow buttons, which
		// also name OnArrowLRClick. With kind Parent, their parent Title is the object carrying
		// GUITitle.
		foreach (string name in new[] { "HowTo", "Infomation", "MoreApp", "Share" })
			Button(name, title).Add<OnMouseUp>().Set("kind", eOnMouseUpKind.Parent);

		Text("text", howTo, "How to play: tap to look around, pick up items and use them.");
		howTo.Add<GUIHowTo>().Set("guiTitle", title).Set("nowloading", nowloading)
			.Set("buttonStart", GuiButton("Start", howTo, "START", "スタート")).Set("buttonBack", GuiButton("Back", howTo, "BACK", "もどる"));

		info.Add<GUIinfomation>().Set("guiTitle", title).Set("buttonIxveRix", GuiButton("IxveRix", info, "HOME", "ホーム"))
			.Set("buttonBELDARA", GuiButton("BELDARA", info, "BELDARA", "BELDARA")).Set("buttonBack", GuiButton("Back", info, "BACK", "もどる"));
	}

	// A title button with its English and Japanese captions (the game's OnMouseUpGUI).
	static GameObject GuiButton(string name, GameObject parent, string en, string ja)
	{
		GameObject button = Button(name, parent);
		button.Add<OnMouseUpGUI>().Set("kind", eOnMouseUpKind.Parent).Set("txEn", Text("en", button, en)).Set("txJa", Text("ja", button, ja));
		return button;
	}

	static GameObject ArrowButton(string name, GameObject parent)
	{
		GameObject arrow = Button(name, parent);
		// Both ArrowL and ArrowR name the same function, OnArrowLRClick.
		arrow.Add<OnMouseUp>().Set("kind", eOnMouseUpKind.Parent).Set("callFunction", "OnArrowLRClick");
		return arrow;
	}

	static void MainScene()
	{
		// Created inactive, unlike the title's NowLoading.
		GameObject nowloading = Text("NowLoading", null, "Now Loading...", false);
		GameObject manager = Obj("GameManager");
		GameObject gui = Obj("GUI");
		manager.Add<GameManager>().Set("guiCommon", gui).Set("nowloading", nowloading);
		Call("BackToTitle", gui, manager, "BackToTitle");
		Call("MoreApp", gui, manager, "OnMoreAppClick");

		// Only one item, KeyD1, in slot 0. Parts.Items puts items under ItemManager/Items, so the
		// Find below resolves "Items/KeyD1" from the manager.
		GameObject items = Items(("KeyD1", 0));
		GameObject key = items.transform.Find("Items/KeyD1").gameObject;

		GameObject frames = Obj("FrameManager");
		frames.Add<FrameManager>();
		// Every frame is created inactive by Frame under FrameManager/room. The typed path for the
		// door's back button is therefore "FrameManager/room/Door/back".
		GameObject room = Obj("room", frames);
		GameObject n = Frame("N", room, "You are in a locked room. There is a door and a shelf.");
		GameObject shelf = Frame("Shelf", room, "A shelf.");
		GameObject door = Frame("Door", room, "A door with a keyhole.");
		GameObject exit = Frame("Exit", room, "The door is open.");
		GameObject maho = Frame("Maho", room, "A panel with three digits.");
		Mover("toShelf", n, shelf);
		Mover("toDoor", n, door);
		// The only way into Maho, and it uses FrameMoverReq instead of the FrameMover that Mover
		// adds.
		Button("toMaho", n).Add<FrameMoverReq>().Set("nextFrame", maho);
		// Every frame other than N gets its own "back" to N. The shared name is told apart only by
		// the parent in the path.
		Mover("back", shelf, n);
		Mover("back", door, n);
		Mover("back", exit, n);
		Mover("back", maho, n);

		GameObject pickUp = Button("KeyD1", shelf);
		Text("key", pickUp, "a key");
		// Points at the same ItemData object that the KeyHole below takes as its key.
		pickUp.Add<GetItem>().Set("_item", key);

		GameObject keyHole = Button("Lock", door);
		// Both the locked and unlocked captions are created active; nextFrame is Exit, the frame
		// that holds the Out button.
		keyHole.Add<KeyHole>().Set("_name", "D1").Set("key", key).Set("nextFrame", exit)
			.Set("spLocked", Text("locked", keyHole, "(locked)")).Set("spUnlocked", Text("unlocked", keyHole, "(unlocked)"));
		Call("Out", exit, manager, "GoToEd");

		GameObject panel = Obj("Panel", maho);
		var digits = new TextMesh[3];
		// Three empty TextMesh digits are passed together as one array.
		for (int i = 0; i < digits.Length; i++) digits[i] = Text("digit" + i, panel, "").GetComponent<TextMesh>();
		// The answer 314 is reachable with the buttons below, which offer only 1 to 4 and ok. The
		// first hint's second page spells out 3, 1, 4.
		panel.Add<InputPanelNum>().Set("_name", "Maho").Set("ans", "314").Set("_text", digits)
			.Set("lampOK", Text("lampOK", panel, "OK")).Set("lampNG", Text("lampNG", panel, "--"));
		// Each button's v is its own name, so the last button sends "ok".
		foreach (string v in new[] { "1", "2", "3", "4", "ok" }) Button(v, panel).Add<InputPanelNumButton>().Set("v", v);

		GameObject hint = Obj("HintManager");
		GameObject whiteOut = Obj("WhiteOut", null, false);
		Call("Hint", gui, hint, "ShowHint");
		GameObject list = Obj("Hint", hint);
		// AdMessageBox, NoNetwork and HintDetail are all children of the Hint list and are created
		// active. HintManager gets each through its own field.
		GameObject ask = Text("AdMessageBox", list, "Watch an ad to see the hint?");
		GameObject noNetwork = Text("NoNetwork", list, "No network.");
		GameObject detail = Obj("HintDetail", list);
		GameObject hints = Obj("Hints", detail);
		// hint1 gets two pages, frame1 and frame2, while hint2 gets one.
		HintPages(hints, "hint1", "The panel wants three digits.", "Count the circles: 3, 1, 4.");
		HintPages(hints, "hint2", "Look around for another puzzle.");
		Call("YES", ask, hint, "PushYES");
		Call("NO", ask, hint, "PushNO");
		Call("close", noNetwork, hint, "PushClose");
		hint.Add<HintManager>().Set("pHint", list).Set("AdMessageBox", ask).Set("NoNetwork", noNetwork).Set("HintDetail", detail)
			.Set("Hints", hints).Set("objWhiteOut", whiteOut)
			.Set("taptonext", Call("next", detail, hint, "ShowNextFrame")).Set("taptoclose", Call("close", detail, hint, "PushClose"));
	}

	static GameObject Frame(string name, GameObject group, string text)
	{
		// Inactive at creation, so a frame's view text and buttons show only once the frame itself
		// is activated.
		GameObject frame = Obj(name, group, false);
		Text("view", frame, text);
		return frame;
	}

	/// <summary>
	/// Sets nextFrame directly on the new FrameMover instead of going through Set.
	/// </summary>
	static void Mover(string name, GameObject frame, GameObject next) => Button(name, frame).Add<FrameMover>().nextFrame = next;

	static void HintPages(GameObject hints, string name, params string[] pages)
	{
		// Each hint group starts inactive while its pages stay active, so the pages show once
		// their group is activated.
		GameObject hint = Obj(name, hints, false);
		for (int i = 0; i < pages.Length; i++) Text("frame" + (i + 1), hint, pages[i]);
	}

	static void Ed()
	{
		GameObject manager = Obj("edManager");
		GameObject gui = Obj("GUI", manager);
		// An empty UnityEngine.UI.Text that the edManager wiring below finds again by the path
		// "No".
		Obj("No", gui).Add<Text>();
		Text("Congratulations", gui, "You escaped!");
		foreach (string name in new[] { "MoreApp", "Review", "Share", "BackToTitle" })
			Button(name, gui).Add<OnMouseUp>().Set("kind", eOnMouseUpKind.ParentParent).Set("callFunction", "On" + name + "Click");
		// A root-level button, outside the GUI group, that calls ShowGUI on edManager.
		GameObject white = Call("White", null, manager, "ShowGUI");
		Text("tap", white, "(tap)");
		manager.Add<edManager>().Set("guiEd", gui).Set("guiWhite", white).Set("txtNo", gui.transform.Find("No").GetComponent<Text>())
			.Set("nowloading", Text("NowLoading", null, "Now Loading...", false));
	}
}
