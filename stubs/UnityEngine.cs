// Stand-in for the Unity engine: the members the scripts call, plus what a host needs to play the
// engine (AddComponent, SendMessage, a clock). No physics, rendering or audio.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine.UI {
	public class Image { }
}

namespace UnityEngine {
	public class Component { public GameObject gameObject; }
	public class Transform : Component { public Transform parent; }
	public class Collider : Component { }
	public class Sprite { }
	public static class AudioListener { public static bool pause; }

	public class AudioSource : Component {
		public bool isPlaying;
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class WaitForSeconds {
		public float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class MonoBehaviour : Component {
		public void StartCoroutine(IEnumerator routine) { Time.Run(routine); }
	}

	public class GameObject {
		public string tag;
		public bool activeSelf = true;
		public Transform transform;
		List<Component> components = new List<Component>();

		public GameObject() { transform = AddComponent<Transform>(); }
		public void SetActive(bool value) { activeSelf = value; }
		public T GetComponent<T>() where T : Component { return components.Find(c => c is T) as T; }

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		// Calls the named method, private too, on each component that has it.
		public void SendMessage(string name, object value = null)
		{
			foreach (Component component in components.ToArray())
			{
				MethodInfo method = component.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				method?.Invoke(component, method.GetParameters().Length == 0 ? null : new[] { value });
			}
		}
	}

	// The clock: Advance resumes, in time order, each coroutine whose wait ends within the seconds.
	public static class Time {
		public static float time;
		static List<(float until, IEnumerator routine)> waiting = new List<(float, IEnumerator)>();

		internal static void Run(IEnumerator routine)
		{
			if (routine.MoveNext() && routine.Current is WaitForSeconds wait)
				waiting.Add((time + wait.seconds, routine));
		}

		public static void Advance(float seconds)
		{
			float end = time + seconds;
			while (true)
			{
				var next = waiting.OrderBy(w => w.until).FirstOrDefault();
				if (next.routine == null || next.until > end)
					break;
				waiting.Remove(next);
				time = next.until;
				Run(next.routine);
			}
			time = end;
		}
	}
}
