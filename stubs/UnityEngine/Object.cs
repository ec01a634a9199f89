// Stands in for Unity's objects: Object, GameObject and the components that scripts derive from.
// Lifecycle methods and SendMessage are found by name and called by Engine.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Object {
		public string name;

		// removed at the end of the frame in which its time is up
		public static void Destroy(Object obj, float t = 0) {
			Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		// an active copy of the game object, with copies of its components
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			// The copy starts active even when the source is inactive, as the bullet and explosion
			// are; Unity's clone keeps the source's inactive state.
			GameObject source = (GameObject) original, copy = new GameObject(source.name + "(Clone)");
			copy.tag = source.tag;
			// Components are shallow member copies: a field pointing at the source or its
			// components still points there, where Unity remaps it to the clone.
			foreach (Component c in source.components.Where(c => !(c is Transform))) copy.add(c.copy());
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}
	}

	public sealed class GameObject : Object {
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;
		internal List<Component> components = new List<Component>();

		public GameObject(string name) {
			this.name = name;
			transform = (Transform) add(new Transform());
			Engine.objects.Add(this);
		}

		/// <summary>
		/// Only sets the flag; Unity calls Awake, OnEnable or OnDisable on the spot.
		/// </summary>
		public void SetActive(bool value) { activeSelf = value; }

		public T AddComponent<T>() where T : Component, new() {
			foreach (RequireComponent r in typeof(T).GetCustomAttributes(typeof(RequireComponent), true)) {
				if (!components.Any(r.type.IsInstanceOfType)) add((Component) Activator.CreateInstance(r.type));
			}
			return (T) add(new T());
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		public void SendMessage(string name, object value = null) {
			if (!Engine.send(this, name, value)) Console.WriteLine("SendMessage " + name + " has no receiver!");
		}

		public static GameObject FindGameObjectWithTag(string tag) => Engine.objects.FirstOrDefault(o => o.activeSelf && o.tag == tag);

		internal Component add(Component c) {
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public class Component : Object {
		internal bool awoken, started;
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public AudioSource audio => GetComponent<AudioSource>();

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
		public bool CompareTag(string tag) => gameObject.tag == tag;
		public void SendMessage(string name, object value = null) { gameObject.SendMessage(name, value); }

		internal Component copy() {
			Component c = (Component) MemberwiseClone();
			c.awoken = c.started = false;
			return c;
		}
	}

	public class Behaviour : Component {
		bool is_enabled = true;

		// enabling again calls OnEnable
		public bool enabled {
			get => is_enabled;
			set {
				bool again = value && !is_enabled && awoken;
				is_enabled = value;
				if (again) Engine.call(this, "OnEnable");
			}
		}
	}

	public class MonoBehaviour : Behaviour {
		public static void print(object message) { Console.WriteLine(message); }

		// runs to its first yield now, then on from frame to frame; WaitForSeconds counts game time
		public void StartCoroutine(string name) {
			Routine r = new Routine { owner = this, name = name, body = (IEnumerator) Engine.method(this, name).Invoke(this, null) };
			Engine.routines.Add(r);
			r.step();
		}

		public void StopCoroutine(string name) { Engine.routines.RemoveAll(r => r.owner == this && r.name == name); }
	}

	public class Transform : Component {
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localEulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value.x, value.y, value.z); }
		public Vector3 forward => rotation * new Vector3(0, 0, 1);

		public void Rotate(float x, float y, float z) { rotation = rotation * Quaternion.Euler(x, y, z); }
	}
}
