// A stand-in for the Unity engine, which can't run here: game objects and their components, cloning,
// deferred destruction and coroutines.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine {

	public class Object {
		public string name;

		// Copies a GameObject, or a component's and returns the copy's matching component. The copy's
		// fields that pointed into the original point into the copy.
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			GameObject source = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(source.name) { tag = source.tag };
			Dictionary<object, object> map = new Dictionary<object, object> { { source, copy } };
			foreach (Component c in source.components) {
				map[c] = c is Transform ? copy.transform : copy.Add((Component)System.Activator.CreateInstance(c.GetType()));
			}
			foreach (Component c in source.components) {
				for (System.Type t = c.GetType(); t != typeof(Component) && t != typeof(MonoBehaviour); t = t.BaseType) {
					foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
						object value = f.GetValue(c);
						f.SetValue(map[c], value != null && map.ContainsKey(value) ? map[value] : value);
					}
				}
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Engine.scene.Add(copy);
			return (Object)map[original];
		}

		// At the end of the frame.
		public static void Destroy(Object obj) {
			Engine.destroyed.Add(obj as GameObject ?? ((Component)obj).gameObject);
		}
	}

	// Outside the scene (a prefab) until added to Engine.scene.
	public class GameObject : Object {
		public string tag = "Untagged";
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			Add(new Transform());
		}

		public Transform transform { get { return (Transform)components[0]; } }

		internal Component Add(Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

		public T GetComponent<T>() where T : Component { return (T)components.Find(c => c is T); }

		public static GameObject FindWithTag(string tag) { return Engine.scene.Find(g => g.tag == tag); }
	}

	public class Component : Object {
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;

		public Vector3 right { get { return rotation * new Vector3(1, 0, 0); } }

		public void LookAt(Vector3 point) { rotation = Quaternion.LookRotation(point - position); }
		// In local space.
		public void Translate(Vector3 translation) { position = position + rotation * translation; }
		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;

		// Unity's default force mode: over one 0.02 s step.
		public void AddForce(Vector3 force) { velocity = velocity + force * (0.02f / mass); }
	}

	// A sphere about its object's position.
	public class Collider : Component {
		public float radius = 0.5f;
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component {
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			Coroutine c = new Coroutine { owner = this, routine = routine };
			Engine.coroutines.Add(c);
			c.Step();
		}

		// Ends this behaviour's coroutines made by the method of that name.
		public void StopCoroutine(string methodName) {
			Engine.coroutines.ForEach(c => c.done |= c.owner == this && c.routine.GetType().Name.StartsWith("<" + methodName + ">"));
		}

		public void StopAllCoroutines() { Engine.coroutines.ForEach(c => c.done |= c.owner == this); }
	}

	class Coroutine {
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal float wait;
		internal int frame;
		internal bool done;

		// Runs up to the next yield; its wait counts from the next frame.
		internal void Step() {
			frame = Engine.frame;
			try {
				bool more = routine.MoveNext();
				done = done || !more;
			} catch (System.Exception e) {
				Engine.Log(e, owner, "coroutine");
				done = true;
			}
			wait = (routine.Current as WaitForSeconds)?.seconds ?? 0;
		}
	}
}
