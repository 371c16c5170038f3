using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part: builds the first scene ("loading", as on a device, or the one named on the
/// command line) and plays it with one typed command a line until the input ends, `quit` or
/// Application.Quit.
/// </summary>
public static class Program
{
	public static void Main (string[] args)
	{
		Scenes.register ();
		Engine.loadScene (args.Length > 0 ? args [0] : "loading");
		string line;
		while (!Engine.quit && (line = Console.ReadLine ()) != null && line.Trim () != "quit") {
			try {
				run (line);
			} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
				Console.WriteLine ("usage: tap X Y | swipe X1 Y1 X2 Y2 | hold X Y SECONDS | back | wait SECONDS | pause SECONDS | show | quit");
			}
		}
	}

	static float number (string[] words, int i)
	{
		return float.Parse (words [i], CultureInfo.InvariantCulture);
	}

	public static void run (string line)
	{
		string[] w = line.Split (new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0) {
			return;
		}
		switch (w [0]) {
		case "tap":
			tap (number (w, 1), number (w, 2));
			break;
		case "swipe":
			swipe (number (w, 1), number (w, 2), number (w, 3), number (w, 4));
			break;
		case "hold":
			hold (number (w, 1), number (w, 2), number (w, 3));
			break;
		case "back":
			Engine.frame (null, true);
			break;
		case "wait":
			Engine.frames (number (w, 1));
			break;
		case "pause":
			Engine.pause (number (w, 1));
			break;
		case "show":
			show ();
			break;
		default:
			throw new FormatException ();
		}
	}

	static void touch (float x, float y, TouchPhase phase)
	{
		Engine.frame (new Touch (new Vector2 (x, y), phase));
	}

	public static void tap (float x, float y)
	{
		touch (x, y, TouchPhase.Began);
		touch (x, y, TouchPhase.Ended);
	}

	// Begins at the first point, moves over a few frames, ends at the second.
	public static void swipe (float x1, float y1, float x2, float y2)
	{
		touch (x1, y1, TouchPhase.Began);
		for (int i = 1; i <= 4; i++) {
			touch (x1 + (x2 - x1) * i / 4, y1 + (y2 - y1) * i / 4, TouchPhase.Moved);
		}
		touch (x2, y2, TouchPhase.Ended);
	}

	public static void hold (float x, float y, float seconds)
	{
		touch (x, y, TouchPhase.Began);
		for (float t = 0; t < seconds; t += Engine.frameTime) {
			touch (x, y, TouchPhase.Stationary);
		}
		touch (x, y, TouchPhase.Ended);
	}

	// Every visible text (facing the camera), sprite (facing it from either side) and collider that
	// a tap there would hit, with its screen point, for each camera, nearest first.
	public static void show ()
	{
		foreach (Component c in Engine.components.ToArray ()) {
			Camera cam = c as Camera;
			if (cam == null || !cam.enabled || !cam.gameObject.activeInHierarchy) {
				continue;
			}
			Vector3 forward = cam.transform.rotation * new Vector3 (0, 0, 1);
			List<(Vector3 p, string what)> seen = new List<(Vector3, string)> ();
			foreach (Component o in Engine.components) {
				TextMesh t = o as TextMesh;
				SpriteRenderer sr = o as SpriteRenderer;
				Collider col = o as Collider;
				Vector3 p = cam.WorldToScreenPoint (o.transform.position);
				float facing = Vector3.Dot (o.transform.rotation * new Vector3 (0, 0, 1), forward);
				RaycastHit hit;
				if (!o.gameObject.activeInHierarchy || p.z <= 0 || p.x < 0 || p.x > Screen.width || p.y < 0 || p.y > Screen.height) {
					continue;
				}
				if (t != null && t.renderer.enabled && t.text != string.Empty && t.color.a > 0 && facing > 0.01f) {
					seen.Add ((p, "text " + t.name + ": " + t.text.Replace ("\n", " / ")));
				} else if (sr != null && sr.enabled && sr.sprite != null && Math.Abs (facing) > 0.01f) {
					seen.Add ((p, "sprite " + sr.name + ": " + sr.sprite.name));
				} else if (col != null && Physics.Raycast (cam.ScreenPointToRay (p), out hit, 5100) && hit.transform == col.transform) {
					seen.Add ((p, "button " + col.name));
				}
			}
			Console.WriteLine (cam.name + ":");
			foreach (var s in seen.OrderBy (s => Math.Round (s.p.z)).ThenBy (s => -Math.Round (s.p.y)).ThenBy (s => s.p.x)) {
				Console.WriteLine ("  (" + Math.Round (s.p.x) + ", " + Math.Round (s.p.y) + ") " + s.what);
			}
		}
	}
}
