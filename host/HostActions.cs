// The start's reading of the player's actions: click, press, type, key, hold, joystick, level, frames, show, quit.
using System;
using System.Collections;
using System.Text;
using System.Threading;
using UnityEngine;

public static class HostActions
{
	/// <summary>
	/// One thirtieth of a second. Frames passes it as each frame's time and sleeps (int)(FRAME_STEP
	/// * 1000) = 33 ms.
	/// </summary>
	public const float FRAME_STEP = 1f / 30f;

	/// <summary>
	/// Returns false only for "quit". Empty lines, lines starting with "#", unknown actions and all
	/// other actions return true.
	/// </summary>
	public static bool Run(string line)
	{
		if (line.Length == 0 || line.StartsWith("#"))
		{
			return true;
		}
		// Splits into at most two parts, the action and the rest. For example, "type SearchName
		// bob smith" gives "type" and "SearchName bob smith".
		string[] parts = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
		string arg = parts.Length > 1 ? parts[1].Trim() : string.Empty;
		switch (parts[0])
		{
		case "click":
		case "press":
			GameObject target = GameObject.Find(arg);
			if (target == null)
			{
				Console.WriteLine("(no object named " + arg + " on screen)");
			}
			else if (parts[0] == "click")
			{
				UIKitStandIn.Click(target);
			}
			else
			{
				// A press takes two frames in all: press, one frame, release, then the frame
				// shared with click.
				UIKitStandIn.Press(target);
				Frames(1);
				UIKitStandIn.Release(target);
			}
			Frames(1);
			break;
		case "type":
			// Splits only at the first space, so the typed text may contain spaces. With no text,
			// an empty string is typed.
			string[] nameAndText = arg.Split(' ', 2);
			GameObject field = GameObject.Find(nameAndText[0]);
			if (field == null)
			{
				Console.WriteLine("(no object named " + nameAndText[0] + " on screen)");
			}
			else
			{
				UIKitStandIn.Type(field, nameAndText.Length > 1 ? nameAndText[1] : string.Empty);
			}
			Frames(1);
			break;
		case "key":
			// The key name is parsed into a KeyCode ignoring case, so "space" gives KeyCode.Space.
			UnityStandIn.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), arg, true));
			Frames(1);
			break;
		case "hold":
			string[] keyAndFrames = arg.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// For "hold w 10", the key is held for 10 frames and then 10 frames are run, so the
			// hold plays out before the next line.
			int held = int.Parse(keyAndFrames[1]);
			UnityStandIn.HoldKey((KeyCode)Enum.Parse(typeof(KeyCode), keyAndFrames[0], true), held);
			Frames(held);
			break;
		case "level":
			GameWorld.LoadLevel(arg, ELevelType.STAGE);
			Frames(3);
			break;
		case "joystick":
			// An empty argument sets an empty joystick list. Otherwise the names are split on
			// spaces.
			UnityStandIn.SetJoysticks(arg.Length == 0 ? new string[0] : arg.Split(' ', StringSplitOptions.RemoveEmptyEntries));
			Frames(1);
			break;
		case "frames":
			Frames(int.Parse(arg));
			break;
		case "show":
			Console.Write(Show());
			break;
		case "quit":
			return false;
		default:
			Console.WriteLine("(unknown action " + parts[0] + ")");
			break;
		}
		return true;
	}

	public static void Frames(int count)
	{
		// The loop stops early once QuitRequested turns true during a frame.
		for (int i = 0; i < count && !UnityStandIn.QuitRequested; i++)
		{
			UnityStandIn.Frame(HostActions.FRAME_STEP);
			Thread.Sleep((int)(FRAME_STEP * 1000));
		}
	}

	public static string Show()
	{
		StringBuilder sb = new StringBuilder();
		sb.AppendLine("--- screen (" + Application.loadedLevelName + ") ---");
		foreach (GameObject root in UnityStandIn.SceneRoots)
		{
			ShowObject(root.transform, 0, sb);
		}
		return sb.ToString();
	}

	private static void ShowObject(Transform t, int depth, StringBuilder sb)
	{
		// Returning here before recursing means an inactive object's whole subtree is left out.
		if (!t.gameObject.activeSelf)
		{
			return;
		}
		// Indents two spaces per depth, so a depth of 2 gives four spaces.
		sb.Append(new string(' ', depth * 2)).Append(t.name);
		UILabel label = t.GetComponent<UILabel>();
		if (label != null && !string.IsNullOrEmpty(label.text))
		{
			sb.Append(": \"").Append(label.text).Append('"');
		}
		if (t.GetComponent<Collider>() != null || t.GetComponent<Renderer>() != null)
		{
			sb.Append(" @ ").Append(t.position);
		}
		Renderer renderer = t.GetComponent<Renderer>();
		if (renderer != null && renderer.sharedMaterial != null)
		{
			sb.Append(" {").Append(renderer.sharedMaterial.shader.name).Append('}');
		}
		Animation animation = t.GetComponent<Animation>();
		// Without an Animation, an empty array is looped. Otherwise only the enabled
		// AnimationStates are printed, each in brackets.
		foreach (AnimationState state in animation == null ? new AnimationState[0] : (IEnumerable)animation)
		{
			if (state.enabled)
			{
				sb.Append(" [").Append(state.name).Append(']');
			}
		}
		sb.AppendLine();
		for (int i = 0; i < t.childCount; i++)
		{
			ShowObject(t.GetChild(i), depth + 1, sb);
		}
	}
}
