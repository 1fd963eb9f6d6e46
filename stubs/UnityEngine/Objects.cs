// Stand-in for the Unity engine, so the scripts run outside Unity: objects, components and the
// scene's list of live objects. No physics, drawing or animation.
using System.Collections.Generic;
using System.Linq;
using UnityEngine.SceneManagement;

namespace UnityEngine {
	public class Object {
		public string name;
		// Set by Destroy; the player takes the object out of the scene at the end of the frame.
		public bool destroyed;

		public static void Destroy(Object obj) {
			obj.destroyed = true;
		}
		// A clone with copies of all the original's components, placed and added to the scene.
		public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			GameObject clone = new GameObject(original.name + "(Clone)") { tag = original.tag };
			clone.components.Clear();
			foreach (Component c in original.components) {
				Component copy = (Component)c.MemberwiseClone();
				copy.gameObject = clone;
				clone.components.Add(copy);
			}
			clone.transform.position = position;
			clone.transform.rotation = rotation;
			SceneManager.objects.Add(clone);
			return clone;
		}
	}

	public class GameObject : Object {
		public string tag = "Untagged";
		public bool activeSelf = true;
		internal readonly List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
		}
		public Transform transform => GetComponent<Transform>();
		public void SetActive(bool value) {
			activeSelf = value;
		}
		// A Transform takes the place of the one the object has, as a RectTransform does in Unity.
		public T AddComponent<T>() where T : Component, new() {
			if (typeof(Transform).IsAssignableFrom(typeof(T))) components.RemoveAll(c => c is Transform);
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		public T[] GetComponents<T>() => components.OfType<T>().ToArray();
		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag => gameObject.tag;
		public T GetComponent<T>() => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component { }

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);

		// Degrees about the object's own axes.
		public void Rotate(float xAngle, float yAngle, float zAngle) {
			rotation = rotation * Quaternion.Euler(xAngle, yAngle, zAngle);
		}
		// Along the object's own axes, so a turned object moves the way it faces.
		public void Translate(float x, float y, float z) {
			position = position + rotation * new Vector3(x, y, z);
		}
	}

	public class RectTransform : Transform { }

	public class Material {
		public Color color;
	}

	public class Renderer : Component {
		public Material sharedMaterial;
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component {
		public Vector3 velocity;

		// An impulse on a mass of 1 changes the velocity at once.
		public void AddForce(Vector3 force, ForceMode mode) {
			velocity = velocity + force;
		}
	}

	public class Collider : Component { }

	// Remembers what it was told: the state last played and its bools.
	public class Animator : Component {
		public string state;
		readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

		public void Play(string stateName, int layer, float normalizedTime) {
			state = stateName;
		}
		public void SetBool(string name, bool value) {
			bools[name] = value;
		}
		public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
	}

	public class RequireComponentAttribute : System.Attribute {
		public RequireComponentAttribute(System.Type requiredComponent) { }
	}
}

namespace UnityEngine.UI {
	public class Button : MonoBehaviour { }
}
