// The editor's part for the scripts of src/: builds the scene, sets the inspector fields, runs the frames
// and feeds the mouse and the GUI.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Viewer
{
	// The route keys of Main.Start, in its order.
	static readonly string[] routeKeys = { "Mumbo", "Munat", "Pippeli", "Pippeli_ext", "Peppu", "Platoon", "Simplemind", "Yhna", "Aftereight", "ext_pen_ext", "All" };
	static readonly string[] betaKeys = { "Platoon", "Mumbo", "Munat" };

	public static void build()
	{
		GameObject.all.Clear();
		Input.mousePosition = Vector3.zero;
		Time.time = 0;
		Screen.width = 1024;
		Screen.height = 768;

		Transform rockAndBetas = new GameObject("kivi ja ukot").transform;
		GameObject rock = new GameObject("kivi");
		rock.transform.parent = rockAndBetas;
		MeshCollider rockMesh = rock.AddComponent<MeshCollider>();
		rockMesh.bounds = new Bounds(new Vector3(0, 1.5f, 0), new Vector3(8, 3, 8));
		for(int i = 1; i <= 2; i++)
		{
			GameObject part = new GameObject("kivi " + i);
			part.transform.parent = rock.transform;
			part.AddComponent<MeshRenderer>();
		}
		foreach(string key in betaKeys)
		{
			GameObject beta = new GameObject("Beta " + key);
			beta.transform.parent = rockAndBetas;
			if(key == "Platoon")
			{
				beta.AddComponent<Animation>()["beta"] = new AnimationState { length = 4 };
				beta.AddComponent<Beta_animation_platoon>();
			}
		}

		GameObject mainCamera = new GameObject("Main Camera");
		mainCamera.transform.position = new Vector3(-2.16f, 3.03f, -7.02f);
		mainCamera.AddComponent<OrbitCamera2>().rockMesh = rockMesh;
		GameObject orbitCamera = new GameObject("Orbit Camera");
		orbitCamera.transform.position = new Vector3(0, 1, 6);
		orbitCamera.AddComponent<OrbitCamera>();

		// Route order, then rou, ex, sta and beta for each: findTexture takes the first name that contains the key.
		var textures = new List<Texture2D>();
		foreach(string key in routeKeys)
			foreach(string part in new[] { "_rou", "_ex", "_sta", "_beta" })
				if(part != "_beta" || betaKeys.Take(2).Contains(key))
					textures.Add(new Texture2D { name = key + part });
		Main main = new GameObject("Main").AddComponent<Main>();
		main.rockMeshParent = rock.transform;
		main.textures = textures.ToArray();

		send("Awake");
		send("Start");
	}

	/// <summary>
	/// Calls the method on every active object, as the engine does; an inactive one gets nothing.
	/// </summary>
	static void send(string message)
	{
		foreach(GameObject g in GameObject.all.ToList())
			if(g.activeInHierarchy)
				g.SendMessage(message);
	}

	/// <summary>
	/// One frame at 60 fps: Update on every active object, then OnGUI.
	/// </summary>
	public static void step()
	{
		Time.deltaTime = 1 / 60f;
		Time.time += Time.deltaTime;
		send("Update");
		GUILayout.lines.Clear();
		send("OnGUI");
	}

	/// <summary>
	/// Plays one typed command; false, with nothing changed, for a line that is no command.
	/// </summary>
	public static bool command(string line)
	{
		string[] words = line.Trim().Split(' ', 2);
		string[] args = words.Length > 1 ? words[1].Split(' ', StringSplitOptions.RemoveEmptyEntries) : new string[0];
		float[] values = args.Select(a => float.TryParse(a, NumberStyles.Float, CultureInfo.InvariantCulture, out float v) ? v : float.NaN).ToArray();
		if(words[0] == "click" && args.Length > 0)
		{
			GUILayout.clicked = words[1].Trim();
			step();
			GUILayout.clicked = null;
		}
		else if(words[0] == "drag" && values.Length == 2 && !values.Contains(float.NaN))
		{
			Input.mouseButtons[0] = true;
			Input.mousePosition += new Vector3(values[0], values[1], 0);
			step();
			Input.mouseButtons[0] = false;
		}
		else if(words[0] == "scroll" && values.Length == 1 && !float.IsNaN(values[0]))
		{
			Input.axes["Mouse ScrollWheel"] = values[0];
			step();
			Input.axes.Clear();
		}
		else if(words[0] == "wait" && args.Length == 1 && int.TryParse(args[0], out int frames) && frames >= 0)
		{
			for(int i = 0; i < frames; i++)
				step();
		}
		else
			return false;
		return true;
	}

	/// <summary>
	/// Any object of the scene by name, active or not.
	/// </summary>
	public static GameObject named(string name)
	{
		return GameObject.all.First(g => g.name == name);
	}

	public static IEnumerable<string> activeBetas()
	{
		return GameObject.all.Where(g => g.name.StartsWith("Beta") && g.activeInHierarchy).Select(g => g.name);
	}

	/// <summary>
	/// The GUI of the last frame, kivi 1's overlays with their alphas, the active beta figures, the cameras and the beta time.
	/// </summary>
	public static string view()
	{
		var text = new List<string>(GUILayout.lines);
		Material mat = named("kivi 1").GetComponent<MeshRenderer>().material;
		text.Add("kivi 1: " + string.Join(", ", new[] { "", "2", "3", "4" }.Select(n =>
			(mat.GetTexture("_Overlay" + n)?.name ?? "none") + " " + mat.GetFloat("_Overlay" + n + "Alpha").ToString("0.##", CultureInfo.InvariantCulture))));
		var betas = activeBetas();
		text.Add("active betas: " + (betas.Any() ? string.Join(", ", betas) : "none"));
		text.Add("Main Camera " + named("Main Camera").transform.position);
		text.Add("Orbit Camera " + named("Orbit Camera").transform.position);
		text.Add("Beta Platoon time " + named("Beta Platoon").GetComponent<Animation>()["beta"].time.ToString("0.###", CultureInfo.InvariantCulture));
		return string.Join("\n", text) + "\n";
	}
}
