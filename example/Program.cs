/*
 * Drives the garage and race scenes from standard input in place of the engine. It loads the
 * garage, runs one frame and prints the result. After that, each line's first word becomes a call
 * on a scene component, a static value, a stored preference or a key press, followed by one frame
 * and another print. Print reports the level, time scale, audio state, active objects, texts,
 * images, camera positions and animation speeds.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Does the engine's part: opens on the garage, then reads one command a line and runs one frame after each.
/// </summary>
public static class Program
{
	public static void Main()
	{
		var scene = Scenes.Garage();
		scene.Load();
		scene.Frame();
		Print(scene);
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			Console.WriteLine("> " + line);
			var words = line.Trim().Split(' ');
			var key = KeyCode.None;
			switch (words[0])
			{
				// A new scene gets Awake, OnEnable and Start here, then its first Update in the
				// frame below.
				case "garage": scene = Scenes.Garage(); scene.Load(); break;
				case "race": scene = Scenes.Race(); scene.Load(); break;
				// Find gives null when the scene lacks that component, so these commands do
				// nothing in the other scene, though the frame still runs.
				case "next": scene.Find<BIKESelection>()?.showNextBIKE(); break;
				case "prev": scene.Find<BIKESelection>()?.showPreviousBIKE(); break;
				case "play": scene.Find<BIKESelection>()?.PalyButton(); break;
				case "back": scene.Find<BIKESelection>()?.BackButton(); break;
				case "pause": scene.Find<CarInstianate>()?.EscapeButton(); break;
				case "esc": key = KeyCode.Escape; break;
				case "crash": CameraShake.isShake = true; break;
				// A missing or non-numeric second word throws and ends the program.
				case "score": Score.ScoreValue = int.Parse(words[1]); break;
				case "sound": PlayerPrefs.SetInt("Sound", int.Parse(words[1])); break;
				case "": break;
				// continue skips the frame, so an unknown command changes nothing.
				default: Console.WriteLine("unknown command: " + line); continue;
			}
			// The key counts only for this frame, because Frame clears it afterwards.
			scene.Frame(key);
			Print(scene);
		}
	}

	static void Print(Scene scene)
	{
		var active = new List<string>();
		var shown = new List<string>();
		foreach (var go in scene.objects)
		{
			if (go.activeSelf) active.Add(go.name);
			var text = go.GetComponent<Text>();
			if (text != null) shown.Add(string.Format("{0} \"{1}\" alpha {2}", go.name, text.text, text.color.a));
			var image = go.GetComponent<Image>();
			if (image != null) shown.Add(go.name + (image.enabled ? " on" : " off"));
			if (!go.activeSelf) continue;
			if (go.GetComponent<CameraShake>() != null) shown.Add(go.name + " at " + go.GetComponent<Transform>().localPosition);
			var animation = go.GetComponent<Animation>();
			if (animation != null)
				foreach (AnimationState state in animation) shown.Add(go.name + " " + state.name + " speed " + state.speed);
		}
		Console.WriteLine("  level {0} | time {1} | audio {2}", Application.loadedLevelName, Time.timeScale, AudioListener.pause ? "paused" : "playing");
		Console.WriteLine("  active: " + string.Join(", ", active));
		Console.WriteLine("  " + string.Join(" | ", shown));
	}
}
