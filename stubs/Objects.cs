// Stand-in for the Unity engine (UnityEngine): objects and components, only the members that src/ calls,
// with Unity's meaning. The engine itself is not rebuilt; Engine.cs runs the frames.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }
		internal virtual bool Alive { get { return !destroyed; } }
		public static implicit operator bool(Object o) { return o != null && o.Alive; }
		/// <summary>
		/// The cast to GameObject makes a component passed here throw InvalidCastException, while
		/// Unity's Destroy removes just that component.
		/// </summary>
		public static void Destroy(Object o) { Engine.destroying.Add((GameObject)o); }
		public static T[] FindObjectsOfType<T>() where T : Object
		{
			return Engine.Active().SelectMany(g => g.components.Cast<Object>().Prepend(g)).OfType<T>().ToArray();
		}
		public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		public bool activeSelf { get; private set; } = true;
		public readonly Transform transform;
		internal readonly List<Component> components = new List<Component>();
		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); Engine.objects.Add(this); }
		public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		public T AddComponent<T>() where T : Component, new() { T c = new T(); c.gameObject = this; components.Add(c); return c; }
		public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
		public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
		public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }
		public T[] GetComponentsInChildren<T>() { return Tree().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray(); }
		internal IEnumerable<GameObject> Tree() { return transform.children.SelectMany(c => c.gameObject.Tree()).Prepend(this); }
		public void SetActive(bool value)
		{
			bool was = activeInHierarchy;
			activeSelf = value;
			if (was != activeInHierarchy) Engine.Activated(this, value);
		}
		public static GameObject Find(string name) { return Engine.Active().FirstOrDefault(g => g.name == name); }
		public static GameObject FindWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
		public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.Active().Where(g => g.tag == tag).ToArray(); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } }
		internal override bool Alive { get { return !gameObject.destroyed; } }
		public Rigidbody2D rigidbody2D { get { return GetComponent<Rigidbody2D>(); } }
		public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
		public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
		public T GetComponentInChildren<T>() { return gameObject.GetComponentInChildren<T>(); }
		public T[] GetComponentsInChildren<T>() { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Vector3 localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// Rotation is a plain field here and is not combined with the parent's, unlike Unity's
		/// world rotation.
		/// </summary>
		public Quaternion rotation = new Quaternion(0, 0, 0, 1);
		public Vector3 position
		{
			// World position here only adds the parent's position, while Unity also applies the
			// parent's rotation and scale.
			get { return parentTransform ? parentTransform.position + localPosition : localPosition; }
			set { localPosition = parentTransform ? value - parentTransform.position : value; }
		}
		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
				position = p;
			}
		}
	}

	public class Behaviour : Component
	{
		bool on = true;
		public bool enabled
		{
			get { return on; }
			set
			{
				if (on == value) return;
				on = value;
				if (this is MonoBehaviour m && m.awoken && gameObject.activeInHierarchy) Engine.Send(m, value ? "OnEnable" : "OnDisable");
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.Routine r = new Engine.Routine { owner = this, steps = routine };
			Engine.routines.Add(r);
			Engine.Step(r);
		}
		public static void print(object message) { Debug.Log(message); }
	}

	public class Collider2D : Behaviour { public float radius = 0.5f; }
	public class Rigidbody2D : Component { public Vector2 velocity; }
	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
		public int sortingOrder;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main { get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); } }
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			float aspect = (float)Screen.width / Screen.height;
			return new Vector3(c.x + (p.x / Screen.width * 2 - 1) * orthographicSize * aspect, c.y + (p.y / Screen.height * 2 - 1) * orthographicSize, c.z + p.z);
		}
	}

	// The sound device is not rebuilt: a sound says what it plays through Debug.Log.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float pitch = 1;
		public void Play() { Debug.Log("Sound: " + name + " plays " + clip?.name + (pitch != 1 ? " at pitch " + pitch : "")); }
		public void PlayOneShot(AudioClip clip) { Debug.Log("Sound: " + name + " plays " + clip?.name); }
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class Texture2D : Object { }
	public class GUIStyle { public int fontSize; }
	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
		public GUIStyle label = new GUIStyle();
		public GUIStyle[] customStyles;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}
