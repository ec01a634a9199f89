// Stands in for Unity's time, input, GUI, render settings, camera, colliders, audio, animation,
// navigation and PlayerPrefs. Drawn labels make up Engine.screen; audio prints what it plays.
using System;
using System.Collections.Generic;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1;
		public static float time { get; internal set; }
		public static float deltaTime => 0.02f * timeScale;
	}

	public static class Screen {
		public static int width => 1280;
		public static int height => 800;
	}

	public enum TouchPhase { Ended }

	public struct Touch {
		public TouchPhase phase;
	}

	// a tap is one touch that ends; there is no mouse
	public static class Input {
		public static Touch[] touches { get; internal set; } = new Touch[0];
		public static int touchCount => touches.Length;
		public static bool GetMouseButtonUp(int button) => false;
	}

	public class GUIStyle { }

	public class GUISkin : Object {
		public GUIStyle[] customStyles;
	}

	public class Texture2D : Object { }

	public class Material : Object { }

	public static class GUI {
		public static Matrix4x4 matrix;

		public static void DrawTexture(Rect position, Texture2D image) { }
		public static void Label(Rect position, string text, GUIStyle style = null) { Engine.labels.Add(text); }
		// there is no pointer to press a button with
		public static bool Button(Rect position, string text, GUIStyle style) => false;
	}

	public class GUITexture : Behaviour {
		public Color color;
	}

	public static class RenderSettings {
		public static Color fogColor, ambientLight;
		public static Material skybox;
	}

	public class Camera : Behaviour {
		public static Camera main => GameObject.FindGameObjectWithTag("MainCamera")?.GetComponent<Camera>();
	}

	public class Collider : Component { }

	public class SphereCollider : Collider {
		public float radius = 0.5f;
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour {
		public AudioClip clip;

		public void Play() { Console.WriteLine("audio: playing " + clip?.name); }
		public void Stop() { }
	}

	public class Animation : Behaviour {
		public float length = 1; // of each clip, in seconds of game time
		string playing;
		float end;

		public void CrossFade(string animation, float fade_length) {
			playing = animation;
			end = Time.time + length;
		}

		public bool IsPlaying(string animation) => animation == playing && Time.time < end;
	}

	public class Animator : Behaviour { }

	// moves straight to its destination at its speed: there is no navmesh here
	public class NavMeshAgent : Behaviour {
		public float speed = 3.5f;
		Vector3 destination;
		bool is_moving;

		public void SetDestination(Vector3 target) {
			destination = target;
			is_moving = true;
		}

		public void Stop() { is_moving = false; }

		void Update() {
			if (is_moving) transform.position = Vector3.MoveTowards(transform.position, destination, speed * Time.deltaTime);
		}
	}

	public class WaitForSeconds {
		internal float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class HideInInspector : Attribute { }

	public class RequireComponent : Attribute {
		public Type type;

		public RequireComponent(Type type) { this.type = type; }
	}

	// in memory; Engine.new_scene empties it
	public static class PlayerPrefs {
		internal static Dictionary<string, int> prefs = new Dictionary<string, int>();

		public static int GetInt(string key) => prefs.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static bool HasKey(string key) => prefs.ContainsKey(key);
	}
}
