using System.Linq;
using UnityEngine;

// Pieces that the example's scenes (and the tests' small scenes) are built from, wired as the
// game's scenes wire them.
public static class Parts
{
	// Every sound that the scripts play by name.
	public static readonly string[] SoundNames = {
		"BGM", "Button", "Get", "KeyOpen", "ItemSelect", "Arrow", "Zenmai", "Switch", "Weeen", "Pi", "Screw", "Fall", "Slash", "Bomb_Long",
	};

	public static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var go = new GameObject(name);
		if (parent) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	// An object that takes taps.
	public static GameObject Button(string name, GameObject parent = null, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	// An object by its path from a root ("Title/NewGame"), as the example prints it; null where none.
	public static GameObject At(string path)
	{
		string[] parts = path.Split('/', 2);
		Transform t = Host.Roots.FirstOrDefault(go => go.name == parts[0])?.transform;
		return parts.Length == 1 || t == null ? t?.gameObject : t.Find(parts[1])?.gameObject;
	}

	public static T Add<T>(this GameObject go) where T : Component => go.AddComponent<T>();

	public static GameObject Text(string name, GameObject parent, string text, bool active = true)
	{
		GameObject go = Obj(name, parent, active);
		go.Add<TextMesh>().text = text;
		return go;
	}

	public static AudioSource Sound(string name, GameObject parent) => Obj(name, parent).Add<AudioSource>();

	// A button that calls a method on the given object (the game's OnMouseUp component).
	public static GameObject Call(string name, GameObject parent, GameObject target, string function)
	{
		GameObject go = Button(name, parent);
		go.Add<OnMouseUp>().Set("kind", eOnMouseUpKind.Option).Set("callObject", target).Set("callFunction", function);
		return go;
	}

	// The managers that live through every scene: Settings, and the Singleton holding the sounds.
	public static void Managers()
	{
		Obj("Settings").Add<Settings>();
		GameObject singleton = Obj("Singleton");
		singleton.Add<Singleton>();
		singleton.Add<SoundManager>();
		foreach (string sound in SoundNames) Sound(sound, singleton);
	}

	// The ItemManager with its six slots, the item detail and the magnifier; items are (name, slot).
	public static GameObject Items(params (string name, int slot)[] items)
	{
		GameObject manager = Obj("ItemManager");
		manager.Add<ItemManager>();
		GameObject detail = Obj("ItemDetail", manager);
		detail.Add<ItemDetail>().Set("sr", Obj("image", detail).Add<SpriteRenderer>());
		Call("close", detail, detail, "OnCloseTapped");
		GameObject list = Obj("Items", manager);
		foreach ((string name, int slot) in items) {
			ItemData data = Obj(name, list).Add<ItemData>();
			data.idx = slot;
			data.sprite = new Sprite { name = name };
		}
		GameObject slots = Obj("slots", manager);
		for (int i = 0; i < 6; i++) {
			GameObject slot = Button("slot" + i, slots);
			slot.Add<ItemOnClick>().Set("idx", i);
			Obj("item_img", slot).Add<SpriteRenderer>();
			Obj("frame", slot);
		}
		Button("mag", manager).Add<MagOnClick>();
		return manager;
	}
}
