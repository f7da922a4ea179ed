// A plain stand-in of the Unity engine (UnityEngine, UnityEngine.UI), not Unity itself: only the
// members that the game's scripts and the start call, so they run on .NET. No audio, physics or rendering.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class GameObject
	{
		// Every object made so far; Find takes the newest, so a fresh level wins over an earlier one.
		static readonly List<GameObject> all = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		public string name;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name){
			this.name = name;
			all.Add(this);
		}

		public void SetActive(bool value){
			activeSelf = value;
		}

		public static GameObject Find(string name){
			return all.FindLast(o => o.activeSelf && o.name == name);
		}

		public T GetComponent<T>() where T : Component {
			return (T)components.Find(c => c is T);
		}

		public T AddComponent<T>() where T : Component, new() {
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			if (activeSelf && component is MonoBehaviour script) {
				script.Call("Awake");
			}
			return component;
		}

		internal static List<MonoBehaviour> ActiveScripts(){
			List<MonoBehaviour> scripts = new List<MonoBehaviour>();
			foreach (GameObject o in all.ToArray()) {
				if (o.activeSelf) {
					foreach (Component c in o.components) {
						if (c is MonoBehaviour script) scripts.Add(script);
					}
				}
			}
			return scripts;
		}
	}

	public class Component
	{
		public GameObject gameObject { get; internal set; }
		public string tag => gameObject.tag;

		public bool CompareTag(string tag){
			return gameObject.tag == tag;
		}

		public T GetComponent<T>() where T : Component {
			return gameObject.GetComponent<T>();
		}
	}

	public class MonoBehaviour : Component
	{
		static float time;
		readonly List<(string name, IEnumerator run, float resumeAt)> coroutines = new List<(string, IEnumerator, float)>();

		internal object Call(string method){
			return GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		}

		public void StartCoroutine(string methodName){
			Resume(methodName, (IEnumerator)Call(methodName));
		}

		public void StopCoroutine(string methodName){
			coroutines.RemoveAll(c => c.name == methodName);
		}

		void Resume(string name, IEnumerator run){
			if (run.MoveNext()) {
				coroutines.Add((name, run, time + (run.Current is WaitForSeconds wait ? wait.seconds : 0f)));
			}
		}

		/// <summary>
		/// Plays one frame of the given length: time moves on, Update runs on every active script,
		/// then the coroutines that are due go on.
		/// </summary>
		public static void PlayFrame(float seconds){
			time += seconds;
			List<MonoBehaviour> scripts = GameObject.ActiveScripts();
			foreach (MonoBehaviour script in scripts) {
				script.Call("Update");
			}
			foreach (MonoBehaviour script in scripts) {
				foreach (var c in script.coroutines.ToArray()) {
					if (c.resumeAt <= time && script.coroutines.Remove(c)) {
						script.Resume(c.name, c.run);
					}
				}
			}
		}
	}

	public class Collider2D : Component
	{
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play(){
			isPlaying = true;
		}

		public void Stop(){
			isPlaying = false;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds){
			this.seconds = seconds;
		}
	}

	/// <summary>
	/// Saved settings, kept in memory for the run; a key never set reads 0 or "".
	/// </summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key){
			return values.TryGetValue(key, out object value) && value is int number ? number : 0;
		}

		public static string GetString(string key){
			return values.TryGetValue(key, out object value) && value is string text ? text : "";
		}

		public static void SetInt(string key, int value){
			values[key] = value;
		}

		public static void SetString(string key, string value){
			values[key] = value;
		}

		public static void DeleteAll(){
			values.Clear();
		}
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
	}
}
