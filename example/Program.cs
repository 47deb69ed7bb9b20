// The start: does the engine's part for the game's scripts. It loads the scene (Scene.cs), runs its first
// frame, then plays the commands read from standard input, one a line, until it ends or the game quits.
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

public partial class Scene
{
	public const float frameTime = 1f / 60;

	public Scene ()
	{
		Engine.load (build ());
		Engine.frame (frameTime);
	}

	/// <summary>The start; a number given as its argument seeds Random, so that a run repeats.</summary>
	public static void Main (string[] args)
	{
		if (args.Length > 0) {
			Random.InitState (int.Parse (args [0]));
		}
		Scene scene = new Scene ();
		string line;
		while (!Application.quitRequested && (line = Console.ReadLine ()) != null) {
			scene.run (line);
		}
	}

	/// <summary>Plays one command: wait SECONDS, tap, key NAME, click BUTTON or show.</summary>
	public void run (string line)
	{
		string[] words = line.Trim ().Split (' ', 2);
		float seconds;
		KeyCode key;
		if (words [0] == "wait" && words.Length == 2 && float.TryParse (words [1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds)) {
			for (int i = (int)Math.Round (seconds / frameTime); i > 0 && !Application.quitRequested; i--) {
				Engine.frame (frameTime);
			}
		} else if (words [0] == "tap" && words.Length == 1) {
			Input.tap ();
			Engine.frame (frameTime);
		} else if (words [0] == "key" && words.Length == 2 && Enum.TryParse (words [1], true, out key)) {
			Input.press (key);
			Engine.frame (frameTime);
		} else if (words [0] == "click" && words.Length == 2) {
			click (words [1]);
		} else if (words [0] == "show" && words.Length == 1) {
			show ();
		} else if (words [0] != "") {
			Console.WriteLine ("Unknown command: " + line + " (wait SECONDS, tap, key Space|Escape, click BUTTON, show)");
		}
	}

	void click (string name)
	{
		List<Button> named = new List<Button> ();
		foreach (Button button in find<Button> (false)) {
			if (button.gameObject.name == name) {
				if (button.isActiveAndEnabled && button.interactable) {
					try {
						button.onClick ();
					} catch (Exception e) {
						Debug.LogException (e);
					}
					Engine.frame (frameTime);
					return;
				}
				named.Add (button);
			}
		}
		Console.WriteLine (named.Count == 0 ? "No button " + name : "The button " + name + " can't be clicked now");
	}

	/// <summary>Prints each active Text as its path and text, then the buttons that can be clicked now.</summary>
	void show ()
	{
		foreach (Text text in find<Text> (true)) {
			Console.WriteLine (path (text.transform) + ": " + text.text);
		}
		List<string> buttons = new List<string> ();
		foreach (Button button in find<Button> (true)) {
			if (button.enabled && button.interactable) {
				buttons.Add (button.gameObject.name);
			}
		}
		Console.WriteLine ("Buttons: " + string.Join (", ", buttons));
	}

	/// <summary>The components of a type in the scene, in its order; with activeOnly, those of the active objects.</summary>
	public List<T> find<T> (bool activeOnly)
	{
		List<T> found = new List<T> ();
		foreach (GameObject root in Engine.scene) {
			find (root.transform, activeOnly, found);
		}
		return found;
	}

	static void find<T> (Transform transform, bool activeOnly, List<T> found)
	{
		if (activeOnly && !transform.gameObject.activeSelf) {
			return;
		}
		T component = transform.GetComponent<T> ();
		if (component != null) {
			found.Add (component);
		}
		foreach (Transform child in transform) {
			find (child, activeOnly, found);
		}
	}

	static string path (Transform transform)
	{
		return transform.parent == null ? transform.gameObject.name : path (transform.parent) + "/" + transform.gameObject.name;
	}
}

/// <summary>
/// Stands in for an animation clip and its event, which the engine fires: the clip plays while its object
/// is shown (and, where a parameter is named, while the object's Animator has it at 1), and calls onEnd
/// when it has played for its length.
/// </summary>
public class ClipEvent : MonoBehaviour
{
	public float length = 1;
	public string parameter;
	public Action onEnd;
	float time;
	int lastFrame;

	void Update ()
	{
		bool playing = parameter == null || GetComponent<Animator> ().GetInteger (parameter) == 1;
		if (!playing || Time.frameCount != lastFrame + 1) {
			time = 0;
		}
		lastFrame = Time.frameCount;
		if (playing) {
			time += Time.deltaTime;
			if (time >= length) {
				time = 0;
				onEnd ();
			}
		}
	}
}
