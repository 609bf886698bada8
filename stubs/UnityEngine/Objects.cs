// Stand-in for the Unity engine: objects, components, transforms, messages, coroutines and invokes.
// Rotation is kept as Euler angles that no position or matrix uses.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		string mName;
		internal bool destroyed;

		public virtual string name { get { return mName; } set { mName = value; } }

		public static bool operator ==(Object a, Object b)
		{
			bool an = (object)a == null || a.destroyed, bn = (object)b == null || b.destroyed;
			return an || bn ? an && bn : (object)a == (object)b;
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object obj) { Destroy(obj, 0f); }
		public static void Destroy(Object obj, float t) { Host.doomed.Add(new KeyValuePair<Object, float>(obj, Time.time + t)); }
		public static void DontDestroyOnLoad(Object target)
		{
			Component c = target as Component;
			((GameObject)(c != null ? c.gameObject : target)).keep = true;
		}

		public static Object Instantiate(Object original)
		{
			// Only a GameObject can be cloned in this stub, and any other Object throws at this
			// cast; Unity's Instantiate also takes a single component and clones it along with its
			// GameObject.
			GameObject src = (GameObject)original;
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			List<Component> made = new List<Component>();
			GameObject g = Clone(src, null, map, made);
			g.name = src.name + "(Clone)";
			g.transform.localPosition = src.transform.position;
			foreach (Component c in made)
			{
				for (Type t = c.GetType(); t != typeof(Object); t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					{
						object value = f.GetValue(c);
						Object v = value as Object, m;
						Object[] a = value as Object[];
						// Only fields holding an Object or an Object[] are remapped to the copies;
						// any other reference, such as a List, stays shared with the original
						// here, whereas Unity gives the clone its own copy of each serialized
						// field.
						if ((object)v != null && map.TryGetValue(v, out m))
							f.SetValue(c, m);
						else if (a != null)
						{
							a = (Object[])a.Clone();
							for (int i = 0; i < a.Length; i++)
								if ((object)a[i] != null && map.TryGetValue(a[i], out m))
									a[i] = m;
							f.SetValue(c, a);
						}
					}
				}
			}
			foreach (Component c in made)
			{
				MonoBehaviour b = c as MonoBehaviour;
				if (b != null)
					Host.Added(b);
			}
			return g;
		}

		static GameObject Clone(GameObject src, Transform parent, Dictionary<Object, Object> map, List<Component> made)
		{
			GameObject g = new GameObject(src.name);
			g.tag = src.tag;
			g.isStatic = src.isStatic;
			g.active = src.active;
			Transform st = src.transform, t = g.transform;
			t.localPosition = st.localPosition;
			t.localScale = st.localScale;
			t.euler = st.euler;
			t.p = parent;
			if (parent != null)
				parent.kids.Add(t);
			map[src] = g;
			map[st] = t;
			foreach (Component c in src.comps)
			{
				if (c == st)
					continue;
				Component n = (Component)c.MemberwiseClone();
				n.gameObject = g;
				MonoBehaviour b = n as MonoBehaviour;
				if (b != null)
					b.awoken = b.live = b.started = false;
				Renderer r = n as Renderer;
				if (r != null)
					r.own = false;
				g.comps.Add(n);
				map[c] = n;
				made.Add(n);
			}
			foreach (Transform k in st.kids)
				Clone(k.gameObject, t, map, made);
			return g;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> comps = new List<Component>();
		internal bool active = true, keep;
		public string tag = "Untagged";
		public bool isStatic;
		public readonly Transform transform;

		public GameObject() : this("New Game Object") { }
		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform();
			transform.gameObject = this;
			comps.Add(transform);
			Host.Objects.Add(this);
		}

		public GameObject gameObject { get { return this; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.p == null || transform.p.gameObject.activeInHierarchy); } }
		public void SetActive(bool value)
		{
			if (active == value)
				return;
			active = value;
			Host.Refresh(this, !value);
		}

		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Camera camera { get { return GetComponent<Camera>(); } }

		public T GetComponent<T>() where T : Component { return GetComponent(typeof(T)) as T; }
		public Component GetComponent(Type type)
		{
			foreach (Component c in comps)
				if (type.IsInstanceOfType(c))
					return c;
			return null;
		}
		public Component GetComponent(string type)
		{
			foreach (Component c in comps)
				if (c.GetType().Name == type)
					return c;
			return null;
		}
		public Component[] GetComponentsInChildren(Type type)
		{
			List<Component> l = new List<Component>();
			Collect(type, l);
			return l.ToArray();
		}
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<Component> l = new List<Component>();
			Collect(typeof(T), l);
			T[] a = new T[l.Count];
			l.CopyTo(a);
			return a;
		}
		void Collect(Type type, List<Component> l)
		{
			if (!activeInHierarchy)
				return;
			foreach (Component c in comps)
				if (type.IsInstanceOfType(c))
					l.Add(c);
			foreach (Transform k in transform.kids)
				k.gameObject.Collect(type, l);
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public Component AddComponent(string className)
		{
			foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
			{
				Type t = a.GetType(className) ?? a.GetType("UnityEngine." + className);
				if (t != null)
					return AddComponent(t);
			}
			return null;
		}
		public Component AddComponent(Type type)
		{
			foreach (RequireComponent r in type.GetCustomAttributes(typeof(RequireComponent), true))
				if (GetComponent(r.type) == null)
					AddComponent(r.type);
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			comps.Add(c);
			MonoBehaviour b = c as MonoBehaviour;
			if (b != null)
				Host.Added(b);
			return c;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject g in Host.Objects)
				if (g.name == name && g.activeInHierarchy)
					return g;
			return null;
		}
		public static GameObject FindGameObjectWithTag(string tag)
		{
			GameObject[] a = FindGameObjectsWithTag(tag);
			return a.Length > 0 ? a[0] : null;
		}
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			List<GameObject> l = new List<GameObject>();
			foreach (GameObject g in Host.Objects)
				if (g.tag == tag && g.activeInHierarchy)
					l.Add(g);
			return l.ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Renderer renderer { get { return gameObject.renderer; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Camera camera { get { return gameObject.camera; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
		public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
		public Component GetComponent(string type) { return gameObject.GetComponent(type); }
		public Component[] GetComponentsInChildren(Type type) { return gameObject.GetComponentsInChildren(type); }
		public T[] GetComponentsInChildren<T>() where T : Component { return gameObject.GetComponentsInChildren<T>(); }
	}

	public class Transform : Component
	{
		internal Transform p;
		internal List<Transform> kids = new List<Transform>();
		internal Vector3 euler;
		public Vector3 localPosition, localScale = Vector3.one;

		public Transform parent
		{
			get { return p; }
			set
			{
				Vector3 w = position, e = eulerAngles;
				if (p != null)
					p.kids.Remove(this);
				p = value;
				if (p != null)
					p.kids.Add(this);
				position = w;
				eulerAngles = e;
			}
		}
		public Matrix4x4 localToWorldMatrix
		{
			get
			{
				Matrix4x4 m = Matrix4x4.TRS(localPosition, Quaternion.identity, localScale);
				return p == null ? m : p.localToWorldMatrix * m;
			}
		}
		public Matrix4x4 worldToLocalMatrix { get { return localToWorldMatrix.inverse; } }
		public Vector3 position
		{
			get { return p == null ? localPosition : p.localToWorldMatrix.MultiplyPoint(localPosition); }
			set { localPosition = p == null ? value : p.worldToLocalMatrix.MultiplyPoint(value); }
		}
		public Vector3 lossyScale { get { return p == null ? localScale : Vector3.Scale(p.lossyScale, localScale); } }
		public Vector3 localEulerAngles { get { return Norm(euler); } set { euler = value; } }
		public Vector3 eulerAngles
		{
			get { return Norm(p == null ? euler : p.eulerAngles + euler); }
			set { euler = p == null ? value : value - p.eulerAngles; }
		}
		public Quaternion localRotation { get { return Quaternion.Euler(euler); } set { euler = value.eulerAngles; } }
		public void Rotate(Vector3 eulers) { euler += eulers; }
		/// <summary>
		/// This moves along world axes in this stub; Unity's one-argument Translate moves along the
		/// object's own rotated axes.
		/// </summary>
		public void Translate(Vector3 translation) { position += translation; }

		static Vector3 Norm(Vector3 e) { return new Vector3(Norm(e.x), Norm(e.y), Norm(e.z)); }
		static float Norm(float a)
		{
			a %= 360f;
			return a < 0f ? a + 360f : a;
		}
	}

	public class Behaviour : Component
	{
		bool en = true;
		public bool enabled
		{
			get { return en; }
			set
			{
				if (en == value)
					return;
				en = value;
				MonoBehaviour b = this as MonoBehaviour;
				if (b != null && b.awoken)
					Host.SetLive(b);
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, live, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.Run(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return Host.Run(this, (IEnumerator)Host.Send(this, methodName), methodName); }
		public void StopCoroutine(string methodName)
		{
			foreach (Coroutine c in Host.routines)
				if (c.owner == this && c.name == methodName)
					c.done = true;
		}
		public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, -1f); }
		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Invocation i = new Invocation();
			i.owner = this;
			i.name = methodName;
			i.at = Time.time + time;
			i.rate = repeatRate;
			Host.invokes.Add(i);
		}
		public void CancelInvoke() { Host.Cancel(this); }
		public static void print(object message) { Console.WriteLine(message); }
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name;
		internal int frame;
		internal float wake;
		internal bool done;
	}

	class Invocation
	{
		internal MonoBehaviour owner;
		internal string name;
		internal float at, rate;
		internal bool dead;
	}
}
