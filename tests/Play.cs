using System;
using System.Collections.Generic;
using System.IO;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A fresh game for each test: every static of the scripts and the stand-ins back to its initial
/// value, an empty data folder, and the start's scenes and assets registered.
/// </summary>
public static class Play
{
	public static StringWriter output;

	static Dictionary<FieldInfo, object> initial;
	static Dictionary<object, object[]> states = new Dictionary<object, object[]> (ReferenceEqualityComparer.Instance);

	static IEnumerable<FieldInfo> fields (Type t, BindingFlags kind)
	{
		for (; t != null; t = t.BaseType) {
			foreach (FieldInfo f in t.GetFields (kind | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
				if (!f.IsLiteral && !(f.IsStatic && f.IsInitOnly)) {
					yield return f;
				}
			}
		}
	}

	// Keeps the state of everything an object reaches, so that the same objects can be put back
	// as they were.
	static void keep (object o)
	{
		if (o == null || o is string || o is Type || o is Delegate || o.GetType ().IsValueType || states.ContainsKey (o)) {
			return;
		}
		if (o is Array) {
			object[] items = ((Array)o).Cast<object> ().ToArray ();
			states [o] = items;
			foreach (object item in items) {
				keep (item);
			}
			return;
		}
		FieldInfo[] fs = fields (o.GetType (), BindingFlags.Instance).ToArray ();
		states [o] = fs.Select (f => f.GetValue (o)).ToArray ();
		foreach (object v in states [o]) {
			keep (v);
		}
	}

	static void putBack ()
	{
		foreach (KeyValuePair<object, object[]> s in states) {
			if (s.Key is Array) {
				Array.Copy (s.Value, (Array)s.Key, s.Value.Length);
			} else {
				FieldInfo[] fs = fields (s.Key.GetType (), BindingFlags.Instance).ToArray ();
				for (int i = 0; i < fs.Length; i++) {
					fs [i].SetValue (s.Key, s.Value [i]);
				}
			}
		}
		foreach (KeyValuePair<FieldInfo, object> f in initial) {
			f.Key.SetValue (null, f.Value);
		}
	}

	// A new run on a new data folder.
	public static void fresh (string scene = null)
	{
		start (Path.Combine (Path.GetTempPath (), "game-test-" + Guid.NewGuid ()), scene);
	}

	// A run ends and the next starts on the same data folder, as the program started again.
	public static void restart (string scene)
	{
		start (Environment.GetEnvironmentVariable ("GAME_DATA"), scene);
	}

	static void start (string dir, string scene)
	{
		if (initial == null) {
			initial = new Dictionary<FieldInfo, object> ();
			foreach (Type t in typeof(CsGameMgr).Assembly.GetTypes ().Concat (typeof(Engine).Assembly.GetTypes ())) {
				foreach (FieldInfo f in t.ContainsGenericParameters ? new FieldInfo[0] : fields (t, BindingFlags.Static)) {
					initial [f] = f.GetValue (null);
					keep (initial [f]);
				}
			}
		}
		putBack ();
		bool first = !Directory.Exists (dir);
		Environment.SetEnvironmentVariable ("GAME_DATA", dir);
		output = new StringWriter ();
		Console.SetOut (output);
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		Scenes.register ();
		if (first && scene == "main") {
			// As after the tutorial.
			PlayerPrefs.SetString ("levelToLoad", "main");
		}
		if (scene != null) {
			Engine.loadScene (scene);
		}
	}

	public static CsGameMgr mgr { get { return Engine.components.OfType<CsGameMgr> ().Single (); } }

	public static T find<T> () where T : Component
	{
		return Engine.components.OfType<T> ().FirstOrDefault ();
	}

	public static object field (object o, string name)
	{
		return o.GetType ().GetField (name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue (o);
	}

	// Runs the start's typed commands.
	public static void run (params string[] lines)
	{
		foreach (string line in lines) {
			Program.run (line);
		}
	}
}
