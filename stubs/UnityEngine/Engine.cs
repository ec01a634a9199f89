// Stands in for Unity's player loop: the host part that example/ and tests/ drive (a frame, a tap for
// the next frame, an empty scene again). A frame is 0.02 s of game times Time.timeScale.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {

		public static List<GameObject> objects = new List<GameObject>();
		public static string screen = "";
		internal static List<string> labels = new List<string>();
		internal static List<Routine> routines = new List<Routine>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static HashSet<(SphereCollider, SphereCollider)> touching = new HashSet<(SphereCollider, SphereCollider)>();
		static bool tapped;

		// an empty scene, time at 0 and running, no PlayerPrefs: a fresh start
		public static void new_scene() {
			objects.Clear(); routines.Clear(); destroys.Clear(); touching.Clear(); PlayerPrefs.prefs.Clear();
			Time.time = 0; Time.timeScale = 1; screen = ""; tapped = false;
		}

		public static void tap() { tapped = true; }

		public static void run(float seconds) {
			for (int i = 0; i < Math.Round(seconds / 0.02f); i++) run_frame();
		}

		public static void run_frame() {
			Input.touches = tapped ? new[] { new Touch { phase = TouchPhase.Ended } } : new Touch[0];
			tapped = false;
			Time.time += Time.deltaTime;
			// Awake and OnEnable run here, at the next run_frame, for components added since;
			// Unity calls them inside AddComponent or Instantiate on an active object.
			foreach (Component c in live().Where(c => !c.awoken)) {
				c.awoken = true;
				call(c, "Awake");
				if (enabled(c)) call(c, "OnEnable");
			}
			foreach (Component c in live().Where(c => !c.started && enabled(c))) {
				c.started = true;
				call(c, "Start");
			}
			touch_triggers();
			foreach (Component c in live().Where(c => c.started && enabled(c))) call(c, "Update");
			// Routines keep stepping when their owner's object is inactive, whereas Unity stops an
			// object's coroutines when it is deactivated.
			foreach (Routine r in routines.ToList()) if (Time.time >= r.wake && routines.Contains(r)) r.step();
			foreach (var d in destroys.ToList().Where(d => Time.time >= d.Value)) {
				destroys.Remove(d);
				remove(d.Key);
			}
			labels.Clear();
			foreach (Component c in live().Where(c => c.started && enabled(c))) call(c, "OnGUI");
			string now = string.Join("\n", labels);
			if (now != screen) Console.WriteLine("-- screen --\n" + (screen = now));
		}

		static List<Component> live() => objects.Where(o => o.activeSelf).SelectMany(o => o.components).ToList();

		static bool enabled(Component c) => !(c is Behaviour b) || b.enabled;

		static void remove(Object o) {
			if (o is Component c) c.gameObject.components.Remove(c);
			objects.Remove(o as GameObject);
			routines.RemoveAll(r => r.owner == o || r.owner.gameObject == o);
		}

		// OnTriggerEnter to both objects when two spheres start to overlap
		static void touch_triggers() {
			List<SphereCollider> spheres = live().OfType<SphereCollider>().ToList();
			var now = new HashSet<(SphereCollider, SphereCollider)>();
			for (int i = 0; i < spheres.Count; i++) {
				for (int j = i + 1; j < spheres.Count; j++) {
					SphereCollider a = spheres[i], b = spheres[j];
					// Any two overlapping spheres trigger here, with no Rigidbody or isTrigger
					// needed, unlike Unity.
					if (Vector3.Distance(a.transform.position, b.transform.position) > a.radius + b.radius) continue;
					now.Add((a, b));
					if (touching.Contains((a, b))) continue;
					send(a.gameObject, "OnTriggerEnter", b);
					send(b.gameObject, "OnTriggerEnter", a);
				}
			}
			touching = now;
		}

		// calls the method of that name, of any visibility, on every component; true when one has it
		internal static bool send(GameObject o, string name, object value) {
			bool found = false;
			foreach (Component c in o.components.ToList()) found |= call(c, name, value);
			return found;
		}

		internal static bool call(Component c, string name, object value = null) {
			MethodInfo m = method(c, name);
			m?.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			return m != null;
		}

		internal static MethodInfo method(Component c, string name) => c.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
	}

	class Routine {
		internal MonoBehaviour owner;
		internal string name;
		internal IEnumerator body;
		internal float wake;

		internal void step() {
			if (!body.MoveNext()) {
				Engine.routines.Remove(this);
				return;
			}
			wake = Time.time + ((body.Current as WaitForSeconds)?.seconds ?? 0);
		}
	}
}
