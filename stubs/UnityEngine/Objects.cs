// Stand-in for Unity's engine (UnityEngine): game objects, components, transforms, renderers, camera
// and audio, with only the members that the game's scripts and the example use. Not Unity's code.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum Space { World, Self }

	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		// As in Unity, a destroyed object counts as null.
		public static implicit operator bool(Object o) => Alive(o);
		public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
		public static bool operator !=(Object a, Object b) => !(a == b);

		public static void Destroy(Object o)
		{
			// Destroy takes effect at once here, while Unity waits until the frame's updates end;
			// a component is only flagged and stays in its components list, whereas Unity removes
			// it.
			if (!(o is GameObject go)) { o.destroyed = true; return; }
			go.transform.parent = null;
			go.Remove();
		}

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject go = ((GameObject)original).Clone();
			go.transform.localPosition = position;
			go.transform.localRotation = rotation;
			return go;
		}

		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public bool activeSelf = true;
		public readonly List<Component> components = new List<Component>();
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		public void SetActive(bool value) => activeSelf = value;

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
			{
				if (c is T t) return t;
			}
			return null;
		}

		/// <summary>
		/// AddComponent itself calls no Awake or OnEnable, unlike Unity, which runs them before
		/// returning.
		/// </summary>
		public T AddComponent<T>() where T : Component, new() => Attach(new T());

		T Attach<T>(T c) where T : Component
		{
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		// Calls the method on every script of the object, as a UI event does.
		public void SendMessage(string method, object value)
		{
			foreach (MonoBehaviour b in components.FindAll(c => c is MonoBehaviour)) Engine.Call(b, method, value);
		}

		internal void Remove()
		{
			destroyed = true;
			Engine.objects.Remove(this);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.Remove();
		}

		// Instantiate: every component copied, each with its own Material and Mesh, children too.
		internal GameObject Clone()
		{
			GameObject go = new GameObject(name + "(Clone)") { tag = tag, activeSelf = activeSelf };
			go.components.Clear();
			foreach (Component c in components) go.Attach(c.Copy());
			go.transform = go.GetComponent<Transform>();
			// Each child is cloned the same way, so it too gets "(Clone)" on its name; Unity adds
			// that to the root only.
			foreach (Transform child in transform.children) child.gameObject.Clone().transform.parent = go.transform;
			return go;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
		internal virtual Component Copy()
		{
			// Shallow: a copied script shares its array and list fields with the original, whereas
			// Unity gives the clone its own serialized copies.
			Component c = (Component)MemberwiseClone();
			if (c is MonoBehaviour b) b.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		public static void print(object message) => Debug.Log(message);
		public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine);
	}

	public class Transform : Component
	{
		Transform parentTransform;
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform parent
		{
			get => parentTransform;
			set
			{
				// Keeps the local position, rotation and scale, unlike Unity, where setting parent
				// keeps the world ones and changes the local values.
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Vector3 localEulerAngles
		{
			get => localRotation.eulerAngles;
			set => localRotation = Quaternion.Euler(value);
		}

		public Quaternion rotation
		{
			get => parent == null ? localRotation : parent.rotation * localRotation;
			set => localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value;
		}

		Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);

		public Vector3 position
		{
			get => parent == null ? localPosition : parent.position + parent.rotation * Vector3.Scale(parent.lossyScale, localPosition);
			set
			{
				if (parent == null)
				{
					localPosition = value;
					return;
				}
				Vector3 v = Quaternion.Inverse(parent.rotation) * (value - parent.position), s = parent.lossyScale;
				localPosition = new Vector3(v.x / s.x, v.y / s.y, v.z / s.z);
			}
		}

		public Vector3 right => rotation * new Vector3(1, 0, 0);
		public Vector3 up => rotation * new Vector3(0, 1, 0);
		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		public void Rotate(Vector3 eulers, Space relativeTo)
		{
			if (relativeTo == Space.World) rotation = Quaternion.Euler(eulers) * rotation;
			else localRotation = localRotation * Quaternion.Euler(eulers);
		}

		internal override Component Copy()
		{
			Transform t = (Transform)base.Copy();
			t.parentTransform = null;
			t.children = new List<Transform>();
			return t;
		}
	}

	public class Texture2D : Object
	{
		public Texture2D(int width, int height) { }
	}

	public class Material
	{
		public Color color = Color.white;
		public Texture2D mainTexture;
		public Vector2 mainTextureOffset;
		public void SetTextureOffset(string property, Vector2 offset) => mainTextureOffset = offset;
		internal Material Copy() => (Material)MemberwiseClone();
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material shared;
		public Material material
		{
			get => shared ??= new Material();
			set => shared = value;
		}
		internal override Component Copy()
		{
			Renderer r = (Renderer)base.Copy();
			r.shared = shared?.Copy();
			return r;
		}
	}

	public class Mesh : Object
	{
		/// <summary>
		/// A plain field, so mesh.uv[i] = v changes the mesh here, whereas Unity's uv getter
		/// returns a copy that must be assigned back.
		/// </summary>
		public Vector2[] uv = new Vector2[0];
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
		internal override Component Copy()
		{
			MeshFilter m = (MeshFilter)base.Copy();
			m.mesh = mesh == null ? null : new Mesh { uv = (Vector2[])mesh.uv.Clone() };
			return m;
		}
	}

	public class Camera : Behaviour
	{
		public bool orthographic;
		public float orthographicSize = 5;
		public float fieldOfView = 60;

		public static Camera main => Engine.objects.Find(go => go.tag == "MainCamera" && go.activeInHierarchy)?.GetComponent<Camera>();

		float HalfHeight(float distance) => orthographic ? orthographicSize : distance * (float)Math.Tan(fieldOfView * Math.PI / 360);

		public Vector3 ViewportToWorldPoint(Vector3 v)
		{
			float hh = HalfHeight(v.z), hw = hh * Screen.width / Screen.height;
			return transform.position + transform.rotation * new Vector3((v.x * 2 - 1) * hw, (v.y * 2 - 1) * hh, v.z);
		}

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 v = Quaternion.Inverse(transform.rotation) * (p - transform.position);
			float hh = HalfHeight(v.z), hw = hh * Screen.width / Screen.height;
			return new Vector3((v.x / hw + 1) / 2 * Screen.width, (v.y / hh + 1) / 2 * Screen.height, v.z);
		}
	}

	public class AudioClip : Object
	{
	}

	// Plays nothing: prints what it would play.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() => Engine.Device("sound: play " + clip);
		public void Stop() => Engine.Device("sound: stop " + clip);
		public void PlayOneShot(AudioClip effect) => Engine.Device("sound: fx " + effect);
	}
}
