// Stand-in of the Unity engine (UnityEngine): objects, components, transforms, scenes and the frame loop.
// Engine is the host's part that Unity itself plays: scenes registered by name, frames run on demand,
// and what a player would see or hear printed.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;
		internal virtual bool Alive => !destroyed;

		static bool Null(Object o) => ReferenceEquals(o, null) || !o.Alive;
		public static bool operator ==(Object a, Object b) => Null(a) ? Null(b) : !Null(b) && ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public static implicit operator bool(Object o) => !Null(o);

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			var map = new Dictionary<Object, Object>();
			var copy = Engine.Copy(original as GameObject ?? ((Component)(Object)original).gameObject, null, map);
			foreach (var c in map.Values.OfType<Component>())
				for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
					foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						if (f.GetValue(c) is Object o && map.TryGetValue(o, out var mapped)) f.SetValue(c, mapped);
			copy.transform.rotation = rotation;
			copy.transform.position = position;
			if (copy.GetComponent<ParticleSystem>() is { } ps) {
				ps.born = Time.time;
				Engine.Print($"effect {copy.name} at {(Vector2)position}");
			}
			Engine.Wake(copy.Tree());
			return (T)map[original];
		}

		public static void Destroy(Object obj) { if (obj) Engine.doomed.Add(obj); }

		internal Object Clone() => (Object)MemberwiseClone();
	}

	public sealed class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool activeSelf = true;
		internal readonly List<Component> comps = new();
		public Transform transform { get; }

		public GameObject(string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			var c = new T { gameObject = this };
			comps.Add(c);
			return c;
		}

		public T GetComponent<T>() => comps.OfType<T>().FirstOrDefault();
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (value && !Engine.building) Engine.Wake(Tree());
		}

		public void SendMessage(string methodName, object value)
		{
			foreach (var b in comps.OfType<MonoBehaviour>().ToArray()) Engine.Send(b, methodName, value);
		}

		/// <summary>
		/// A tag that is not defined gives null in this stub, unlike Unity, which throws; only
		/// objects that are alive and active in the hierarchy are found.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) => Find(o => o.tag == tag);
		public static GameObject Find(string name) => Find(o => o.name == name);
		static GameObject Find(Func<GameObject, bool> match) => Engine.objects.FirstOrDefault(o => o.Alive && o.activeInHierarchy && match(o));

		internal IEnumerable<GameObject> Tree() =>
			new[] { this }.Concat(transform.kids.SelectMany(k => k.gameObject.Tree())).ToArray();
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		internal override bool Alive => !destroyed && gameObject.Alive;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class Behaviour : Component { public bool enabled = true; }

	public class MonoBehaviour : Behaviour { internal bool awoken, started; }

	[AttributeUsage(AttributeTargets.Class)]
	public class AddComponentMenu : Attribute { public AddComponentMenu(string menuName) { } }

	/// <summary>
	/// Keeps its world position; children move with their parent.
	/// </summary>
	public class Transform : Component
	{
		Vector3 pos;
		Transform par;
		internal readonly List<Transform> kids = new();
		/// <summary>
		/// Children here do not rotate with their parent, unlike Unity; only position carries down
		/// to the kids.
		/// </summary>
		public Quaternion rotation = Quaternion.identity;

		public Vector3 position { get => pos; set => Move(value - pos); }

		void Move(Vector3 delta)
		{
			pos += delta;
			foreach (var k in kids) k.Move(delta);
		}

		public Transform parent { get => par; set => SetParent(value); }

		public void SetParent(Transform p)
		{
			par?.kids.Remove(this);
			par = p;
			p?.kids.Add(this);
		}

		public int childCount => kids.Count;
		public Transform GetChild(int index) => kids[index];
	}

	public static class Time
	{
		public static float deltaTime, time, fixedTime, timeScale = 1;
		public static float fixedDeltaTime = 0.02f;
	}

	/// <summary>
	/// The host's part: scenes by name, the frame loop, printing what a player would see or hear.
	/// </summary>
	public static class Engine
	{
		public static readonly Dictionary<string, Action> Scenes = new();
		public static string SceneName;
		public static bool QuitRequested;
		internal static readonly List<GameObject> objects = new();
		internal static readonly List<Object> doomed = new();
		internal static string pendingScene;
		internal static bool building;
		static readonly Dictionary<(Type, string), MethodInfo> methods = new();

		public static void Print(string line) => Console.WriteLine(line);

		/// <summary>
		/// Keeps an object and its children out of the running scene, as a prefab.
		/// </summary>
		public static GameObject Prefab(GameObject prefab)
		{
			foreach (var o in prefab.Tree()) objects.Remove(o);
			return prefab;
		}

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds / Time.fixedDeltaTime); i++) Frame();
		}

		public static void Frame()
		{
			// Every frame here is exactly one fixed step long and runs FixedUpdate once when not
			// paused, unlike Unity, where frame length varies and FixedUpdate may run zero or
			// several times a frame.
			Time.deltaTime = Time.fixedDeltaTime * Time.timeScale;
			Time.time += Time.deltaTime;
			StartPending();
			if (Time.timeScale > 0) {
				Time.fixedTime = Time.time;
				Call("FixedUpdate");
				Physics2D.Step();
			}
			StartPending();
			Call("Update");
			foreach (var o in doomed.ToArray()) Kill(o);
			doomed.Clear();
			if (pendingScene != null) Load(pendingScene);
		}

		static List<MonoBehaviour> Behaviours() => objects.SelectMany(o => o.comps).OfType<MonoBehaviour>().ToList();

		static void StartPending()
		{
			foreach (var b in Behaviours())
				if (b.awoken && !b.started && b.enabled && b.gameObject.activeInHierarchy) {
					b.started = true;
					Send(b, "Start");
				}
		}

		static void Call(string message)
		{
			foreach (var b in Behaviours())
				if (b.started && b.enabled && b.gameObject.activeInHierarchy) Send(b, message);
		}

		/// <summary>
		/// Only Awake is sent here; Unity also sends OnEnable to each enabled behaviour after
		/// Awake.
		/// </summary>
		internal static void Wake(IEnumerable<GameObject> gameObjects)
		{
			foreach (var o in gameObjects.ToArray())
				foreach (var b in o.comps.OfType<MonoBehaviour>().ToArray())
					if (!b.awoken && o.activeInHierarchy) {
						b.awoken = true;
						Send(b, "Awake");
					}
		}

		/// <summary>
		/// Calls a message by name at any access level; an exception is printed and the frame goes on.
		/// </summary>
		internal static void Send(MonoBehaviour b, string message, object arg = null)
		{
			var key = (b.GetType(), message);
			if (!methods.TryGetValue(key, out var m))
				methods[key] = m = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null || !b) return;
			try {
				m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { arg });
			} catch (TargetInvocationException e) {
				Print($"{e.InnerException.GetType().Name} in {key.Item1.Name}.{message}: {e.InnerException.Message}");
			}
		}

		internal static GameObject Copy(GameObject src, Transform parent, Dictionary<Object, Object> map)
		{
			var go = new GameObject(src.name) { tag = src.tag, layer = src.layer, activeSelf = src.activeSelf };
			map[src] = go;
			map[src.transform] = go.transform;
			go.transform.position = src.transform.position;
			go.transform.rotation = src.transform.rotation;
			go.transform.parent = parent;
			foreach (var c in src.comps.Where(c => c is not Transform)) {
				var n = (Component)c.Clone();
				n.gameObject = go;
				if (n is MonoBehaviour b) b.awoken = b.started = false;
				go.comps.Add(n);
				map[c] = n;
			}
			foreach (var k in src.transform.kids) Copy(k.gameObject, go.transform, map);
			return go;
		}

		static void Kill(Object o)
		{
			if (o is Component c) {
				c.destroyed = true;
				c.gameObject.comps.Remove(c);
				// A destroyed component here gets no OnDestroy, unlike Unity, which sends it to a
				// destroyed MonoBehaviour that had awoken.
				return;
			}
			var go = (GameObject)o;
			go.transform.parent = null;
			foreach (var g in go.Tree()) {
				foreach (var b in g.comps.OfType<MonoBehaviour>().Where(b => b.awoken).ToArray()) Send(b, "OnDestroy");
				g.destroyed = true;
				objects.Remove(g);
			}
		}

		static void Load(string name)
		{
			pendingScene = null;
			if (!Scenes.TryGetValue(name, out var build)) {
				Print($"Scene '{name}' couldn't be loaded because it has not been added to the build settings");
				return;
			}
			foreach (var o in objects.ToArray()) Kill(o);
			Physics2D.touching.Clear();
			building = true;
			build();
			building = false;
			SceneName = name;
			Print("scene " + name);
			Wake(objects);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		/// <summary>
		/// Loads at the end of the frame: the old scene goes, the new one is built and woken.
		/// </summary>
		public static void LoadScene(string sceneName) => Engine.pendingScene = sceneName;
	}
}
