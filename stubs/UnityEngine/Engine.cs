// A stand-in for the Unity engine, which can't run here: the frame loop that sends the scripts their
// messages, sphere triggers, scaled time, input set by the host, level loads and a GUI drawn as text.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static List<GameObject> scene = new List<GameObject>();
		// The host's scene table: builds the named scene.
		public static System.Action<string> build;
		// What OnGUI drew in the last frame, a line a Box or Button.
		public static List<string> screen = new List<string>();
		public static bool quit;
		internal static string level, clicked;
		internal static int frame;
		internal static List<GameObject> destroyed = new List<GameObject>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

		public static void Load(string name) {
			scene.Clear();
			coroutines.Clear();
			touching.Clear();
			level = null;
			build(name);
		}

		// Runs one frame; true when it ended by loading a level.
		public static bool Frame() {
			frame++;
			foreach (MonoBehaviour b in Behaviours(false)) {
				b.started = true;
				Send(b, "Start");
			}
			Physics();
			Send("Update");
			foreach (Coroutine c in coroutines.ToArray()) {
				if (c.frame != frame && (c.wait -= Time.deltaTime) <= 0.0001f && Time.timeScale > 0 && !c.done) {
					c.Step();
				}
			}
			screen.Clear();
			Send("OnGUI");
			clicked = null;
			Input.keys.Clear();
			Input.axes.Clear();
			scene.RemoveAll(destroyed.Contains);
			coroutines.RemoveAll(c => c.done || destroyed.Contains(c.owner.gameObject));
			destroyed.Clear();
			if (level == null) {
				return false;
			}
			Load(level);
			return true;
		}

		static MonoBehaviour[] Behaviours(bool started) {
			return scene.SelectMany(g => g.components).OfType<MonoBehaviour>().Where(b => b.started == started).ToArray();
		}

		static void Send(string message) {
			foreach (MonoBehaviour b in Behaviours(true)) {
				Send(b, message);
			}
		}

		// Moves rigidbodies, then sends OnTriggerEnter to both objects of each pair of colliders that
		// starts to overlap.
		static void Physics() {
			foreach (Rigidbody body in scene.Select(g => g.GetComponent<Rigidbody>()).Where(c => c != null)) {
				body.transform.position = body.transform.position + body.velocity * Time.deltaTime;
			}
			Collider[] colliders = scene.Select(g => g.GetComponent<Collider>()).Where(c => c != null).ToArray();
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Length; i++) {
				for (int j = i + 1; j < colliders.Length; j++) {
					Collider a = colliders[i], b = colliders[j];
					if ((a.transform.position - b.transform.position).magnitude < a.radius + b.radius && now.Add((a, b)) && !touching.Contains((a, b))) {
						Trigger(a.gameObject, b);
						Trigger(b.gameObject, a);
					}
				}
			}
			touching = now;
		}

		static void Trigger(GameObject g, Collider other) {
			foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToArray()) {
				Send(b, "OnTriggerEnter", other);
			}
		}

		// Calls the message if the script has it; an exception is printed and the frame goes on.
		static void Send(MonoBehaviour b, string message, params object[] args) {
			try {
				b.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(b, args);
			} catch (TargetInvocationException e) {
				Log(e.InnerException, b, message);
			}
		}

		internal static void Log(System.Exception e, MonoBehaviour b, string where) {
			System.Console.WriteLine(e.GetType().Name + ": " + e.Message + " (" + b.GetType().Name + "." + where + ")");
		}
	}

	public static class Time {
		public static float timeScale = 1;
		// A fixed frame of 0.02 s, scaled.
		public static float deltaTime { get { return 0.02f * timeScale; } }
	}

	public enum KeyCode { R, Escape }

	// Set by the host's commands: buttons held until released, keys and axes for one frame.
	public static class Input {
		internal static HashSet<string> buttons = new HashSet<string>();
		internal static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		internal static Dictionary<string, float> axes = new Dictionary<string, float>();

		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName); }
		public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }
		public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
	}

	public static class Application {
		// At the end of the frame the scene goes and the host builds the named one.
		public static void LoadLevel(string name) { Engine.level = name; }
		// No browser here: prints the address.
		public static void OpenURL(string url) { System.Console.WriteLine("open URL: " + url); }
		public static void Quit() { Engine.quit = true; }
	}

	public static class Screen {
		public static int width = 800, height = 600;
	}

	public static class GUILayout {
		public static void BeginArea(Rect screenRect) { }
		public static void EndArea() { }
		public static void Box(string text) { Engine.screen.Add(text); }

		// True in the frame after the host's click of this label.
		public static bool Button(string text) {
			Engine.screen.Add("[" + text + "]");
			return text == Engine.clicked;
		}
	}
}
