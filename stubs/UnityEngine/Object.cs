// A stand-in for the Unity engine, which is not rebuilt: the scene's objects and components, with
// only the members that the scripts call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public virtual string name { get; set; }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		/// <summary>Looks on its own object first, then up the parents.</summary>
		public T GetComponentInParent<T>() {
			for (Transform t = transform; t != null; t = t.parent) {
				T found = t.gameObject.GetComponent<T>();
				if (found != null) {
					return found;
				}
			}
			return default;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
	}

	public class Collider : Component {
		public bool enabled = true;
	}

	public class BoxCollider : Collider {
	}

	public class Sprite : Object {
	}

	public class GameObject : Object {
		static readonly List<GameObject> all = new List<GameObject>();
		readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name) {
			this.name = name;
			AddComponent<Transform>();
			all.Add(this);
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		/// <summary>A Transform added later, such as a RectTransform, takes the place of the one before.</summary>
		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			if (component is Transform t) {
				components.Remove(transform);
				transform = t;
			}
			components.Add(component);
			return component;
		}

		/// <summary>The newest object of that name, so a scene built anew takes the place of the last one.</summary>
		public static GameObject Find(string name) => all.LastOrDefault(g => g.name == name);
	}
}
