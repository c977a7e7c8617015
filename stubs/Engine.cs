// Stand-in for the Unity engine (Unity 4 API), not the engine itself: scene objects, the frame loop
// that sends the scripts their messages, and plain box physics. The host (example/) builds the scenes
// and drives the frames through Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public struct Drawing
	{
		public string What;
		public Rect Rect;
		public float Rotation;

		public override string ToString()
		{
			return What + " at " + Rect + (Rotation != 0 ? " turned " + Rotation.ToString("0.#") : "");
		}
	}

	public static class Engine
	{
		internal static readonly List<GameObject> objects = new List<GameObject>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly HashSet<(Rigidbody, Collider)> touching = new HashSet<(Rigidbody, Collider)>();
		static double fixedTime;
		static int frame;
		static int? pending;
		static bool building;

		public static TextWriter Output = Console.Out;
		public static string[] SceneNames = new string[0];
		public static Action<int> BuildScene;
		public static bool Quitted;
		public static readonly List<Drawing> Drawn = new List<Drawing>();

		public static IEnumerable<GameObject> Objects
		{
			get { return objects; }
		}

		class Routine
		{
			public MonoBehaviour owner;
			public IEnumerator body;
			public double due;
			public int frame;
		}

		public static void Write(string line)
		{
			Output.WriteLine(line);
		}

		/// <summary>A fresh start, as a new run of the program: time, input and the scene go.</summary>
		public static void Reset()
		{
			objects.Clear();
			routines.Clear();
			touching.Clear();
			Time.now = Time.sinceLoad = fixedTime = 0;
			Time.timeScale = 1;
			pending = null;
			Quitted = false;
			AudioListener.pause = false;
			Input.keys.Clear();
			Input.click = Input.touch = null;
			Input.acceleration = Vector3.zero;
		}

		public static void Click(float x, float y) { Input.click = new Vector2(x, y); }
		public static void Touch(float x, float y) { Input.touch = new Vector2(x, y); }
		public static void Release() { Input.touch = null; }
		public static void Tilt(float x) { Input.acceleration = new Vector3(x, 0, 0); }
		public static void Key(string name) { Input.keys.Add(name.ToLowerInvariant()); }

		internal static void Queue(int index)
		{
			pending = index;
		}

		internal static void Switched(GameObject obj)
		{
			if (!building)
				Write(obj.name + (obj.activeSelf ? " on" : " off"));
		}

		/// <summary>Loads a scene now: the old objects go and the host builds the new ones.</summary>
		public static void Load(int index)
		{
			if (index < 0 || index >= SceneNames.Length)
			{
				Write("no scene " + index);
				return;
			}
			objects.Clear();
			routines.Clear();
			touching.Clear();
			Application.loadedLevel = index;
			Time.sinceLoad = 0;
			building = true;
			BuildScene(index);
			building = false;
			Write("scene " + index + " " + SceneNames[index]);
			Wake();
		}

		/// <summary>One frame of 1/60 s: Start, fixed steps, Update, invokes and coroutines, OnGUI, a pending load.</summary>
		public static void Frame()
		{
			frame++;
			Time.now += Time.timeScale / 60.0;
			Time.sinceLoad += Time.timeScale / 60.0;
			Wake();
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (!b.started && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Call(b, "Start");
				}
			while (fixedTime + 0.02 <= Time.now + 1e-9)
			{
				fixedTime += 0.02;
				Time.fixedStep = true;
				Broadcast("FixedUpdate");
				Step(0.02f);
				Time.fixedStep = false;
			}
			Broadcast("Update");
			foreach (Routine r in routines.ToArray())
				if (r.frame < frame && Time.now >= r.due - 1e-9 && r.owner.gameObject.activeInHierarchy)
					Resume(r);
			Drawn.Clear();
			GUI.matrix = Matrix4x4.identity;
			Broadcast("OnGUI");
			Input.keys.Clear();
			Input.click = null;
			if (pending.HasValue)
			{
				int index = pending.Value;
				pending = null;
				Load(index);
			}
		}

		/// <summary>Sends a message to every script of an active object, as SendMessage does.</summary>
		public static void Send(GameObject obj, string message, object argument = null)
		{
			if (obj.activeInHierarchy)
				foreach (MonoBehaviour b in obj.components.OfType<MonoBehaviour>().ToArray())
					Call(b, message, argument);
		}

		internal static void StartRoutine(MonoBehaviour owner, IEnumerator body)
		{
			Routine r = new Routine { owner = owner, body = body };
			routines.Add(r);
			Resume(r);
		}

		static void Resume(Routine r)
		{
			bool more;
			try
			{
				more = r.body.MoveNext();
			}
			catch (Exception e)
			{
				Report(r.owner, "coroutine", e);
				more = false;
			}
			if (!more)
			{
				routines.Remove(r);
				return;
			}
			WaitForSeconds wait = r.body.Current as WaitForSeconds;
			r.frame = frame;
			r.due = Time.now + (wait != null ? wait.seconds : 0);
		}

		static void Wake()
		{
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (!b.awoken && b.gameObject.activeInHierarchy)
				{
					b.awoken = true;
					Call(b, "Awake");
					Call(b, "Main");
				}
		}

		static T[] Live<T>() where T : Component
		{
			return objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
		}

		static void Broadcast(string message)
		{
			foreach (MonoBehaviour b in Live<MonoBehaviour>())
				if (b.started && b.gameObject.activeInHierarchy)
					Call(b, message);
		}

		internal static void Call(MonoBehaviour b, string name, object argument = null)
		{
			MethodInfo m;
			if (!methods.TryGetValue((b.GetType(), name), out m))
				methods[(b.GetType(), name)] = m = b.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null)
				return;
			try
			{
				IEnumerator routine = m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { argument }) as IEnumerator;
				if (routine != null)
					StartRoutine(b, routine);
			}
			catch (TargetInvocationException e)
			{
				Report(b, name, e.InnerException);
			}
		}

		static void Report(MonoBehaviour b, string name, Exception e)
		{
			Write("exception in " + b.GetType().Name + "." + name + ": " + e.GetType().Name + ": " + e.Message);
		}

		static bool PartOf(Transform t, Transform body)
		{
			for (; t != null; t = t.parent)
				if (t == body)
					return true;
			return false;
		}

		// Bodies move, then overlaps give messages, one for each body and other collider that it touches.
		static void Step(float dt)
		{
			Rigidbody[] bodies = Live<Rigidbody>();
			Collider[] colliders = Live<Collider>();
			foreach (Rigidbody body in bodies)
				body.Step(dt);
			HashSet<(Rigidbody, Collider)> now = new HashSet<(Rigidbody, Collider)>();
			foreach (Rigidbody body in bodies)
			{
				Collider[] own = colliders.Where(c => PartOf(c.transform, body.transform)).ToArray();
				foreach (Collider other in colliders.Except(own))
				{
					Collider[] hits = own.Where(c => c.Overlaps(other)).ToArray();
					if (hits.Length == 0)
						continue;
					bool first = !touching.Contains((body, other));
					now.Add((body, other));
					// Only the body's own object gets collision messages, and the other object
					// gets none. Unity sends OnCollisionEnter, Stay and Exit to both objects.
					// Triggers here give only OnTriggerEnter, with none of the OnTriggerStay or
					// OnTriggerExit messages that Unity sends.
					if (!other.isTrigger && !hits.Any(c => c.isTrigger))
						Send(body.gameObject, first ? "OnCollisionEnter" : "OnCollisionStay", new Collision(other.gameObject, hits));
					else if (first)
					{
						Send(body.gameObject, "OnTriggerEnter", other);
						Send(other.gameObject, "OnTriggerEnter", hits[0]);
					}
				}
			}
			foreach (var (body, other) in touching.Where(t => !now.Contains(t) && !t.Item2.isTrigger))
				Send(body.gameObject, "OnCollisionExit", new Collision(other.gameObject, new Collider[0]));
			touching.Clear();
			touching.UnionWith(now);
		}
	}

	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// Only a null reference gives false here. In Unity, a destroyed object also tests false.
		/// </summary>
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null);
		}

		public override string ToString()
		{
			return name + " (" + GetType().Name + ")";
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public Collider collider { get { return GetComponent<Collider>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }

		internal bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		/// <summary>Adds a component; its GUI styles start filled in, as the engine's serializer leaves them.</summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			foreach (FieldInfo f in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (f.FieldType == typeof(GUIStyle) && f.GetValue(c) == null)
					f.SetValue(c, new GUIStyle());
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value)
				return;
			activeSelf = value;
			// Unlike in Unity, a switch made outside scene building writes a line such as
			// "QuitPanel on".
			Engine.Switched(this);
		}

		public static GameObject Find(string name)
		{
			return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
		public Collider collider { get { return gameObject.collider; } }
		public AudioSource audio { get { return gameObject.audio; } }
	}

	public class MonoBehaviour : Component
	{
		internal bool awoken, started;

		public static void print(object message)
		{
			Debug.Log(message);
		}

		public void Invoke(string methodName, float time)
		{
			Engine.StartRoutine(this, Later(methodName, time));
		}

		IEnumerator Later(string methodName, float time)
		{
			yield return new WaitForSeconds(time);
			Engine.Call(this, methodName);
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// Setting parent keeps the local position, so the world position shifts to the new parent.
		/// Unity's parent setter keeps the world position instead.
		/// </summary>
		public Transform parent;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;
		Vector3 euler;

		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + parent.rotation * localPosition; }
			set { localPosition = parent == null ? value : Quaternion.Inverse(parent.rotation) * (value - parent.position); }
		}

		public Quaternion rotation
		{
			get { return parent == null ? localRotation : parent.rotation * localRotation; }
			set { localRotation = parent == null ? value : Quaternion.Inverse(parent.rotation) * value; }
		}

		public Vector3 localEulerAngles
		{
			// Gives back the last value set, not one worked out from localRotation, so it goes
			// stale when the rotation is set another way. Unity derives it from the rotation.
			get { return euler; }
			set { euler = value; localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 InverseTransformPoint(Vector3 point)
		{
			return Quaternion.Inverse(rotation) * (point - position);
		}
	}

	/// <summary>Plain physics: force, then drag, then motion; no gravity, turning or pushing apart.</summary>
	public class Rigidbody : Component
	{
		public float mass = 1;
		public float drag;
		public bool useGravity = true;
		public Vector3 velocity;
		public Vector3 centerOfMass;
		public Vector3 inertiaTensor;
		public Quaternion inertiaTensorRotation;
		Vector3 force;

		public void AddRelativeForce(Vector3 relativeForce)
		{
			force = force + transform.rotation * relativeForce;
		}

		public void AddRelativeForce(float x, float y, float z)
		{
			AddRelativeForce(new Vector3(x, y, z));
		}

		public void MoveRotation(Quaternion rot)
		{
			transform.rotation = rot;
		}

		internal void Step(float dt)
		{
			velocity = velocity + force * (dt / mass);
			force = Vector3.zero;
			velocity = velocity * Math.Max(0, 1 - drag * dt);
			transform.position = transform.position + velocity * dt;
		}
	}

	/// <summary>A box in world axes around the object's position.</summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		/// <summary>
		/// Center, rotation and scale play no part here, unlike Unity's box collider, which turns
		/// and scales with its transform.
		/// </summary>
		internal bool Overlaps(Collider o)
		{
			Vector3 a = transform.position, b = o.transform.position;
			return Math.Abs(a.x - b.x) * 2 < size.x + o.size.x && Math.Abs(a.y - b.y) * 2 < size.y + o.size.y
				&& Math.Abs(a.z - b.z) * 2 < size.z + o.size.z;
		}
	}

	public class BoxCollider : Collider
	{
	}

	public struct ContactPoint
	{
		public Collider thisCollider;
	}

	public class Collision
	{
		public GameObject gameObject;
		public ContactPoint[] contacts;

		internal Collision(GameObject other, Collider[] own)
		{
			gameObject = other;
			// Contacts carry only this body's overlapping colliders, with no point or normal as
			// Unity's contacts have.
			contacts = own.Select(c => new ContactPoint { thisCollider = c }).ToArray();
		}
	}
}
