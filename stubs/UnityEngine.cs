// Stand-in for the Unity engine, which is not rebuilt here: only the members that the game's
// scripts call, plus the player's part (Player) that runs levels, frames, the mouse and keys.
// No physics, rendering or sound output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;
		internal bool destroyed;

		/// <summary>A component leaves its object; an object leaves the scene with its components.</summary>
		public static void Destroy (Object obj) {
			// Takes effect at once, while Unity waits until the end of the current Update loop
			// before destroying the object.
			obj.destroyed = true;
			GameObject gameObject = obj as GameObject;
			if (ReferenceEquals (gameObject, null)) {
				((Component)obj).gameObject.components.Remove ((Component)obj);
				return;
			}
			Player.objects.Remove (gameObject);
			foreach (Component component in gameObject.components)
				component.destroyed = true;
		}

		/// <summary>As in Unity, a destroyed object equals null.</summary>
		public static bool operator == (Object a, Object b) {
			return ReferenceEquals (a, b) || (ReferenceEquals (a, null) || a.destroyed) && (ReferenceEquals (b, null) || b.destroyed);
		}

		public static bool operator != (Object a, Object b) {
			return !(a == b);
		}

		public override bool Equals (object other) {
			return base.Equals (other);
		}

		public override int GetHashCode () {
			return base.GetHashCode ();
		}

		public static void DontDestroyOnLoad (Object obj) {
			GameObject gameObject = obj as GameObject ?? ((Component)obj).gameObject;
			gameObject.kept = true;
		}
	}

	public class GameObject : Object {
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public Transform transform = new Transform ();
		public bool activeSelf = true;

		public GameObject (string name) {
			this.name = name;
			Player.objects.Add (this);
		}

		/// <summary>Active objects only, the oldest first.</summary>
		public static GameObject Find (string name) {
			return Player.objects.FirstOrDefault (o => o.activeSelf && o.name == name);
		}

		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public AudioSource audio { get { return GetComponent<AudioSource> (); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem> (); } }

		public T GetComponent<T> () where T : Component {
			return components.OfType<T> ().FirstOrDefault ();
		}

		public T[] GetComponents<T> () where T : Component {
			return components.OfType<T> ().ToArray ();
		}

		public T AddComponent<T> () where T : Component {
			return (T)AddComponent (typeof (T));
		}

		public Component AddComponent (Type type) {
			foreach (RequireComponent required in type.GetCustomAttributes (typeof (RequireComponent), true))
				if (!components.Any (c => required.type.IsInstanceOfType (c)))
					AddComponent (required.type);
			Component component = (Component)Activator.CreateInstance (type);
			component.gameObject = this;
			component.name = name;
			components.Add (component);
			return component;
		}

		public void SetActive (bool value) {
			activeSelf = value;
		}

		/// <summary>Calls the public or private method of that name on each of the object's behaviours.</summary>
		public void SendMessage (string methodName, object value = null) {
			// A name that no behaviour defines does nothing here, while Unity by default logs an
			// error when no receiver is found.
			foreach (Component component in components.ToArray ())
				if (component is MonoBehaviour && !component.destroyed)
					Player.Call (component, methodName, value);
		}
	}

	public class Component : Object {
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine (IEnumerator routine) {
			Player.Routine running = new Player.Routine { owner = this, body = routine };
			if (running.Step ())
				Player.routines.Add (running);
		}

		public void StartCoroutine (string methodName) {
			StartCoroutine ((IEnumerator)Player.Call (this, methodName, null));
		}
	}

	public class Transform {
		public Vector3 position;
		public Vector3 localScale = new Vector3 (1f, 1f, 1f);
		/// <summary>
		/// Angles keep whatever value they are given, negatives included, while Unity's eulerAngles
		/// reports each angle between 0 and 360.
		/// </summary>
		public Vector3 eulerAngles;

		public void Rotate (Vector3 angles) {
			eulerAngles = eulerAngles + angles;
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3 (float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) { return new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z); }
		public static Vector3 operator - (Vector3 a, Vector3 b) { return new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z); }
	}

	public struct Color {
		public float r, g, b, a;

		public Color (float r, float g, float b, float a) {
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class Renderer : Component {
		public int sortingOrder;
	}

	/// <summary>A placeholder has no clip: once played it plays until stopped.</summary>
	public class AudioSource : Component {
		public bool isPlaying;
		public int plays;

		public void Play () {
			isPlaying = true;
			plays++;
		}
	}

	public class ParticleSystem : Component {
		public bool isPlaying;
		public int emitted;

		public void Play () { isPlaying = true; }
		public void Stop () { isPlaying = false; }
		public void Emit (int count) { emitted += count; }
	}

	public class BoxCollider : Component {
	}

	public class Camera : Component {
		public float orthographicSize = 5f;

		public static Camera main {
			// Picks the first active object that has a Camera, whereas Unity's Camera.main takes
			// the first enabled camera tagged MainCamera.
			get { return Player.objects.Where (o => o.activeSelf).Select (o => o.GetComponent<Camera> ()).FirstOrDefault (c => c != null); }
		}

		/// <summary>Orthographic: the screen's height spans twice orthographicSize world units.</summary>
		public Vector3 ScreenToWorldPoint (Vector3 point) {
			float unit = 2f * orthographicSize / Screen.height;
			Vector3 centre = transform.position;
			return new Vector3 (centre.x + (point.x - Screen.width / 2f) * unit, centre.y + (point.y - Screen.height / 2f) * unit, centre.z + point.z);
		}
	}

	[AttributeUsage (AttributeTargets.Class, AllowMultiple = true)]
	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent (Type type) {
			this.type = type;
		}
	}

	public class WaitForSeconds {
		public float seconds;

		public WaitForSeconds (float seconds) {
			this.seconds = seconds;
		}
	}

	public enum KeyCode { Escape }

	public static class Input {
		public static Vector3 mousePosition;

		/// <summary>True only in the frame the key went down.</summary>
		public static bool GetKeyDown (KeyCode key) {
			return Player.keys.Contains (key);
		}
	}

	public static class Screen {
		/// <summary>
		/// A fixed 960 by 640 screen, while Unity reports the real screen's size.
		/// </summary>
		public const int width = 960;
		public const int height = 640;
		public static bool showCursor = true;
	}

	public static class Time {
		public static float deltaTime;
	}

	public static class Application {
		public static int loadedLevel;
		internal static int pendingLevel = -1;
		public static List<string> openedURLs = new List<string> ();
		public static bool quitRequested;

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel (int index) {
			pendingLevel = index;
		}

		public static void OpenURL (string url) {
			openedURLs.Add (url);
		}

		public static void Quit () {
			quitRequested = true;
		}
	}

	/// <summary>
	/// The part of the Unity player that runs the game: level builders in build order, frames,
	/// the mouse and the keys.
	/// </summary>
	public static class Player {
		public static List<GameObject> objects = new List<GameObject> ();
		internal static List<Routine> routines = new List<Routine> ();
		internal static List<KeyCode> keys = new List<KeyCode> ();
		static Action[] levels;
		static GameObject held;

		internal class Routine {
			public MonoBehaviour owner;
			public IEnumerator body;
			public float wait;

			/// <summary>Runs to the next yield; false when the routine has ended.</summary>
			public bool Step () {
				if (!body.MoveNext ())
					return false;
				WaitForSeconds delay = body.Current as WaitForSeconds;
				wait = delay == null ? 0f : delay.seconds;
				return true;
			}
		}

		/// <summary>Starts an empty world with these level builders and loads level 0.</summary>
		public static void Boot (params Action[] builders) {
			foreach (GameObject gameObject in objects.ToArray ())
				Object.Destroy (gameObject);
			held = null;
			Application.quitRequested = false;
			levels = builders;
			Load (0);
		}

		static void Load (int level) {
			foreach (GameObject gameObject in objects.ToArray ())
				if (!gameObject.kept)
					Object.Destroy (gameObject);
			Application.pendingLevel = -1;
			Application.loadedLevel = level;
			levels [level] ();
		}

		/// <summary>Start once on each new behaviour, Update on each active one, the coroutines, then a pending level load.</summary>
		public static void Frame (float seconds) {
			Time.deltaTime = seconds;
			if (held != null && !held.destroyed)
				held.SendMessage ("OnMouseDrag");
			List<MonoBehaviour> behaviours = objects.Where (o => o.activeSelf).SelectMany (o => o.components.OfType<MonoBehaviour> ()).ToList ();
			foreach (MonoBehaviour behaviour in behaviours)
				if (!behaviour.started && Alive (behaviour)) {
					behaviour.started = true;
					Call (behaviour, "Start", null);
				}
			foreach (MonoBehaviour behaviour in behaviours)
				if (Alive (behaviour))
					Call (behaviour, "Update", null);
			foreach (Routine routine in routines.ToArray ()) {
				if (routine.owner.destroyed)
					routines.Remove (routine);
				else if ((routine.wait -= seconds) <= 0f && !routine.Step ())
					routines.Remove (routine);
			}
			if (Application.pendingLevel >= 0)
				Load (Application.pendingLevel);
		}

		static bool Alive (MonoBehaviour behaviour) {
			return !behaviour.destroyed && behaviour.gameObject.activeSelf;
		}

		/// <summary>Presses the key and holds it down for that many frames.</summary>
		public static void Key (KeyCode key, float seconds, int frames = 1) {
			keys.Add (key);
			Frame (seconds);
			keys.Remove (key);
			for (int frame = 1; frame < frames; frame++)
				Frame (seconds);
		}

		public static void MouseDown (GameObject target) {
			held = target;
			target.SendMessage ("OnMouseDown");
		}

		public static void MouseMove (Vector3 screenPoint) {
			Input.mousePosition = screenPoint;
		}

		public static void MouseUp () {
			GameObject released = held;
			held = null;
			if (!released.destroyed)
				released.SendMessage ("OnMouseUp");
		}

		internal static object Call (object target, string methodName, object value) {
			MethodInfo method = target.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return null;
			return method.Invoke (target, method.GetParameters ().Length == 0 ? null : new object[] { value });
		}
	}
}
