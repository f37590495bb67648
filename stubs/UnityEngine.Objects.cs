// A stand-in for Unity's scene objects (UnityEngine.Object, GameObject, Component, MonoBehaviour,
// Transform and the components the scripts use). Only the members the game's scripts call; the
// lifecycle and the messages are run by Host.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;

		public static bool operator ==(Object a, Object b) => (!a || !b) ? (!a && !b) : ReferenceEquals(a, b);

		public static bool operator !=(Object a, Object b) => !(a == b);

		public override bool Equals(object o) => o is Object other ? this == other : (o == null && !this);

		public override int GetHashCode() => base.GetHashCode();

		public static void Destroy(Object o) => Host.Destroy(o);

		public static void DontDestroyOnLoad(Object o) => Host.Keep(o);
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		internal bool kept;
		bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			Host.AddRoot(this);
		}

		public Transform transform { get; }

		public bool activeSelf => active;

		public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			if (active == value || destroyed) return;
			bool was = activeInHierarchy;
			active = value;
			if (was == activeInHierarchy) return;
			if (value) Host.Wake(this);
			else Host.Sleep(this);
		}

		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type, true);
			c.gameObject = this;
			components.Add(c);
			Host.WakeComponent(c);
			return c;
		}

		public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);

		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));

		public void SendMessage(string methodName) => Host.Send(this, methodName, null, false, true);

		public void SendMessage(string methodName, object value) => Host.Send(this, methodName, value, true, true);

		public static GameObject Find(string name) => Host.Find(name);
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public Component GetComponent(Type type) => gameObject.GetComponent(type);

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		public void SendMessage(string methodName) => gameObject.SendMessage(methodName);

		public void SendMessage(string methodName, object value) => gameObject.SendMessage(methodName, value);
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// A plain flag here: setting it calls no OnEnable or OnDisable, unlike in Unity.
		/// </summary>
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

		public Coroutine StartCoroutine(string methodName) => StartCoroutine((IEnumerator)Host.Invoke(this, Host.FindMethod(GetType(), methodName, false), null));
	}

	public class Transform : Component, IEnumerable
	{
		internal Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get => parentTransform; set => Host.SetParent(this, value); }

		public int childCount => children.Count;

		/// <summary>
		/// Stored as given rather than worked out from the parent as Unity's world position is, so
		/// moving a parent leaves its children's positions unchanged.
		/// </summary>
		public Vector3 position { get; set; }

		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		/// <summary>
		/// Also kept apart from the parent: a child's rotation does not follow its parent's, unlike
		/// in Unity.
		/// </summary>
		public Quaternion rotation { get; set; } = Quaternion.identity;

		public Transform GetChild(int index) => children[index];

		public Transform Find(string path)
		{
			Transform t = this;
			foreach (string part in path.Split('/')) {
				t = t.children.Find(c => c.name == part);
				if (t == null) return null;
			}
			return t;
		}

		public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);

		public IEnumerator GetEnumerator() => children.ToArray().GetEnumerator();
	}

	public class Collider2D : Behaviour { }

	public class BoxCollider2D : Collider2D { }

	public class Material
	{
		public Color color { get; set; } = new Color(1, 1, 1, 1);
	}

	public class Renderer : Component
	{
		Material shared;

		public Material material => shared ??= new Material();
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
	}

	/// <summary>
	/// Can be made with new, as Parts does, whereas Unity's Sprite comes only from Sprite.Create or
	/// from assets.
	/// </summary>
	public class Sprite : Object { }

	public class TextMesh : Component
	{
		public string text { get; set; } = "";
	}

	// The sound device's stand-in: a sound that plays prints one line with its name.
	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Console.WriteLine("[sound] " + name);
		}

		public void Stop() => isPlaying = false;
	}
}
