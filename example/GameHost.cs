// The host's part: starts the game on the main scene, runs the frames, feeds the player's commands as touches,
// and prints what is on screen. It holds no game logic.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class GameHost
{
	/// <summary>
	/// Copied from Application.quitRequested after every frame. Once true, Frames runs nothing
	/// more.
	/// </summary>
	public bool ended;

	public GameHost(string saveFolder)
	{
		// Reset comes first so objects, time and input left by an earlier host are gone. The save
		// path is set before the scene is built, and one frame then runs every behaviour's Start
		// before the first screen is shown.
		EngineLoop.Reset();
		Directory.CreateDirectory(saveFolder);
		Application.persistentDataPath = saveFolder;
		MainScene.Build();
		Frames(1);
	}

	public void Frames(int count)
	{
		for (int i = 0; i < count && !ended; i++)
		{
			EngineLoop.Frame();
			ended = Application.quitRequested;
		}
	}

	// Runs one command and returns the screen after it.
	public string Run(string command)
	{
		string[] words = command.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		string verb = words.Length > 0 ? words[0] : "";
		// The words after the verb: for "tap big sheep", rest is "big sheep". With no words, Min
		// and Max give start 0 and count 0, so rest is empty.
		string rest = string.Join(" ", words, Math.Min(1, words.Length), Math.Max(0, words.Length - 1));
		float x, z, amount;
		// Three words that are not both numbers fall through to the tag or name branch.
		if (verb == "tap" && words.Length == 3 && Number(words[1], out x) && Number(words[2], out z))
		{
			Input.FeedTouch(Camera.main.WorldToScreenPoint(new Vector3(x, 0f, z)));
		}
		else if (verb == "tap" && rest != "")
		{
			Collider target = Tappable(rest);
			if (target == null) return "nothing called " + rest + " can be tapped now\n" + Screen();
			Input.FeedTouch(Camera.main.WorldToScreenPoint(target.transform.position));
		}
		else if (verb == "cancel")
		{
			Input.FeedCancel();
		}
		else if (verb == "scroll" && words.Length == 2 && Number(words[1], out amount))
		{
			Input.FeedScroll(amount);
		}
		else if (verb == "wait" && words.Length == 2 && Number(words[1], out amount))
		{
			// One frame fewer than the wait asks, since the frame after this branch makes it up.
			// Wait 1 gives 50 frames of 0.02 s, 49 of them here. Wait 0 gives -1 here, so one
			// frame still runs in all.
			Frames(Math.Max(0, (int)Math.Round(amount / Time.fixedDeltaTime)) - 1);
		}
		else
		{
			return "commands: tap <tag or name>, tap <x> <z>, cancel, scroll <amount>, wait <seconds>\n" + Screen();
		}
		// The fed input is read during this frame, and the frame's end clears it.
		Frames(1);
		return Screen();
	}

	static bool Number(string word, out float value)
	{
		return float.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out value);
	}

	// The enabled touch areas on the screen: the camera's children.
	static List<Collider> ScreenColliders()
	{
		var found = new List<Collider>();
		foreach (Collider c in UnityEngine.Object.FindObjectsOfType<Collider>())
		{
			if (c.enabled && OnCamera(c.transform)) found.Add(c);
		}
		return found;
	}

	static Collider Tappable(string tagOrName)
	{
		foreach (Collider c in ScreenColliders())
		{
			// The first match wins, in the order FindObjectsOfType gives them.
			if (c.tag == tagOrName || c.name == tagOrName) return c;
		}
		return null;
	}

	static bool OnCamera(Transform t)
	{
		while (t.parent != null) t = t.parent;
		// The root of the hierarchy decides, so any depth below the camera counts.
		return t.gameObject.tag == "MainCamera";
	}

	static string Format(Vector3 v)
	{
		return string.Format(CultureInfo.InvariantCulture, "({0:0.0}, {1:0.0})", v.x, v.z);
	}

	public string Screen()
	{
		var screen = new StringBuilder();
		Constants game = Constants.Game;
		screen.AppendLine("state: " + game.state + "   pause: " + game.pauseState + (game.mapOn ? "   map on" : ""));
		var texts = new List<string>();
		foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
		{
			if (t.enabled && t.text != "" && t.color.a > 0f) texts.Add("\"" + t.text.TrimEnd('\n').Replace("\n", " / ") + "\"");
		}
		screen.AppendLine("texts: " + string.Join("  ", texts));
		var shown = new List<string>();
		var field = new List<string>();
		Camera camera = Camera.main;
		foreach (tk2dSprite s in UnityEngine.Object.FindObjectsOfType<tk2dSprite>())
		{
			MeshRenderer renderer = s.GetComponent<MeshRenderer>();
			Vector3 p = camera.WorldToScreenPoint(s.transform.position);
			// Only sprites whose renderer is on, with some alpha, in front of the camera and
			// inside its pixel rectangle are listed.
			if (renderer == null || !renderer.enabled || s.color.a <= 0f || p.z <= 0f || p.x < 0f || p.y < 0f || p.x > camera.pixelWidth || p.y > camera.pixelHeight) continue;
			// A sprite set by id has no name, so it shows as # and the id.
			string item = s.name + " [" + (s.spriteName ?? "#" + s.spriteId);
			tk2dSpriteAnimator anim = s.GetComponent<tk2dSpriteAnimator>();
			if (anim != null && anim.Playing) item += " " + anim.clipName + (anim.ClipFps != tk2dSpriteAnimator.DefaultFps ? " at " + anim.ClipFps + " fps" : "");
			item += (s.FlipX ? " flipped" : "") + "]";
			// Sprites under the camera belong to the screen. The rest are in the field and get
			// their position.
			if (OnCamera(s.transform)) shown.Add(item);
			else field.Add(item + " at " + Format(s.transform.position));
		}
		screen.AppendLine("screen: " + string.Join(", ", shown));
		foreach (string item in field) screen.AppendLine("field: " + item);
		var taps = new List<string>();
		List<Collider> colliders = ScreenColliders();
		foreach (Collider c in colliders)
		{
			// The tag, unless another collider shares it, then the name, so each entry can be
			// given back to tap.
			taps.Add(colliders.FindAll(other => other.tag == c.tag).Count > 1 ? c.name : c.tag);
		}
		screen.AppendLine("tap: " + string.Join(", ", taps));
		var sounds = new List<string>();
		foreach (AudioSource a in UnityEngine.Object.FindObjectsOfType<AudioSource>())
		{
			if (a.isPlaying) sounds.Add(a.clip.name);
		}
		screen.AppendLine("sounds: " + string.Join(", ", sounds));
		screen.Append("ads shown: " + string.Join(", ", Advertisement.shown));
		return screen.ToString();
	}
}
