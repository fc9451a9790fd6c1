// Stand-in for the Unity engine (not Unity itself): only the members this project calls. It keeps the
// objects of one scene, calls Awake, Start and Update and advances coroutines as the engine does; it
// renders nothing, simulates no physics and plays no sound. MonoBehaviour.RunFrame is the one added
// entry: the example host calls it once a frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		static bool Alive(Object o) { return (object)o != null && !o.destroyed; }
		public static implicit operator bool(Object o) { return Alive(o); }
		// A destroyed object equals null, as in Unity.
		public static bool operator ==(Object a, Object b) { return (object)a == b || !Alive(a) && !Alive(b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public override bool Equals(object o) { return base.Equals(o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static Object FindObjectOfType(Type type)
		{
			return GameObject.all.Where(g => g.activeInHierarchy).SelectMany(g => g.components).FirstOrDefault(type.IsInstanceOfType);
		}

		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject g)
			{
				GameObject.all.Remove(g);
				g.components.ForEach(c => c.destroyed = true);
				foreach (Transform child in g.transform) Destroy(child.gameObject);
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		class Routine { public IEnumerator body; public float wakeTime; public int frame; }
		static int frameCount;
		List<Routine> routines = new List<Routine>();
		internal bool awoken;
		bool started;

		public void StartCoroutine(IEnumerator body)
		{
			Routine routine = new Routine { body = body };
			routines.Add(routine);
			Step(routine);
		}

		// Runs a coroutine to its next yield: null waits a frame, WaitForSeconds its time.
		void Step(Routine routine)
		{
			routine.frame = frameCount;
			if (!routine.body.MoveNext()) { routines.Remove(routine); return; }
			WaitForSeconds wait = routine.body.Current as WaitForSeconds;
			routine.wakeTime = wait == null ? 0 : Time.time + wait.seconds;
		}

		public void StopCoroutine(string methodName)
		{
			routines.RemoveAll(r => r.body.GetType().Name.StartsWith("<" + methodName + ">"));
		}

		public void StopAllCoroutines() { routines.Clear(); }

		public static void print(object message) { Debug.Log(message); }

		internal void Call(string method)
		{
			MethodInfo m = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null) m.Invoke(this, null);
		}

		// One frame: Start before the first Update, Update on enabled behaviours of active objects, then
		// the coroutines that are due.
		public static void RunFrame(float deltaTime)
		{
			frameCount++;
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (MonoBehaviour b in Behaviours())
				if (b && b.enabled && b.gameObject.activeInHierarchy)
				{
					if (!b.started) { b.started = true; b.Call("Start"); }
					b.Call("Update");
				}
			foreach (MonoBehaviour b in Behaviours())
				foreach (Routine r in b.routines.ToArray())
					if (b && b.routines.Contains(r) && r.frame < frameCount && Time.time >= r.wakeTime) b.Step(r);
		}

		static List<MonoBehaviour> Behaviours() { return GameObject.all.SelectMany(g => g.components).OfType<MonoBehaviour>().ToList(); }
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		bool active = true;
		public Transform transform;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this, name = name };
			components.Add(transform);
			all.Add(this);
		}

		public Component AddComponent(Type type)
		{
			Component c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			c.name = name;
			components.Add(c);
			if (activeInHierarchy) Wake();
			return c;
		}

		public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
		public T GetComponent<T>() where T : Component { return components.OfType<T>().FirstOrDefault(); }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			if (activeInHierarchy) Wake();
		}

		// Awake runs once, when a behaviour is added to an active object or its object is first activated.
		void Wake()
		{
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().Where(b => !b.awoken).ToList())
			{
				b.awoken = true;
				b.Call("Awake");
			}
		}
	}

	public class Transform : Component, IEnumerable
	{
		public Vector3 position;
		public Transform parent { get; private set; }
		List<Transform> children = new List<Transform>();

		public void SetParent(Transform newParent)
		{
			parent = newParent;
			newParent.children.Add(this);
		}

		public IEnumerator GetEnumerator() { return children.ToList().GetEnumerator(); }
	}
}
