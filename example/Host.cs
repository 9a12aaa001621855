//THE HOST'S PART: BUILDS THE SCENES AS THE UNITY SCENES WOULD, FEEDS INPUT, RUNS FRAMES AND TELLS WHAT THE SCREEN SHOWS
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Host
{
	/// <summary>
	/// Manager of the latest GameScene build, which Run invokes methods on.
	/// </summary>
	public static Manager manager;
	/// <summary>
	/// Name from the latest Build, even one that builds nothing.
	/// </summary>
	public static string scene;
	/// <summary>
	/// Show calls an active object a panel only if it is listed here.
	/// </summary>
	private static List<GameObject> panels = new List<GameObject>();
	/// <summary>
	/// Read from disk once, then reused by later builds.
	/// </summary>
	private static TextAsset[] levels;

	/// <summary>
	/// Resets the static world for a fresh game and routes LoadScene to Build. GameData exists
	/// before the scene and marks itself kept in its first Awake, so it outlives later loads; the
	/// 25 closing frames run Awake, Start and the opening coroutines.
	/// </summary>
	public static void Boot(string dataPath)
	{
		foreach(GameObject g in Engine.objects.ToArray())
		{
			UnityEngine.Object.Destroy(g);
		}
		PlayerPrefs.DeleteAll();
		Screen.width = 1500;
		Screen.height = 1500;
		Directory.CreateDirectory(dataPath);
		Application.persistentDataPath = dataPath;
		SceneManager.build = Build;
		new GameObject("GameData").AddComponent<GameData>();
		Build("GameScene");
		Engine.Run(0.5f);
	}

	/// <summary>
	/// Any name but GameScene, such as MenuScene, only records the name.
	/// </summary>
	private static void Build(string name)
	{
		scene = name;
		if(name != "GameScene")
		{
			return;
		}
		GameObject m = new GameObject("Manager");
		foreach(string sfx in new[] { "MENU-SELECT", "BEAM-SPLIT", "EXIT-DOOR", "PORTAL", "SENSOR-HIT" })
		{
			// One source per name; playing one prints its clip name.
			m.AddComponent<AudioSource>().clip = new AudioClip { name = sfx };
		}
		manager = m.AddComponent<Manager>();
		//SLOTS WITHOUT A LEVEL OF THEIR OWN HOLD THE PLACEHOLDER
		manager.lvl = levels ??= Enumerable.Range(1, 70).Select(i => Path.Combine(AppContext.BaseDirectory, "Levels", "lvl" + i + ".json")).Select(p => new TextAsset(File.ReadAllText(File.Exists(p) ? p : Path.Combine(AppContext.BaseDirectory, "Levels", "placeholder.json")))).ToArray();
		manager.levelNo = new GameObject("LevelNo").AddComponent<Text>();
		manager.skipQty = new GameObject("SkipQty").AddComponent<Text>();
		new GameObject("LayerNo").AddComponent<Text>();
		manager.faderObj = new GameObject("Fader");
		manager.faderObj.AddComponent<Fader>();
		panels.Clear();
		manager.editPicker = Panel("EditPicker", false);
		manager.tip01 = Panel("Tip01", false);
		manager.tip03 = Panel("Tip03", false);
		manager.tip05 = Panel("Tip05", false);
		manager.tip39 = Panel("Tip39", false);
		manager.finishedGame = Panel("FinishedGame", false);
		manager.rateTip = Panel("RateTip", false);
		manager.skip = Panel("Skip", false);
		manager.cloud = Panel("Cloud", true);
		manager.dust = Panel("Dust", true);
		manager.menu = new GameObject("Menu");
		manager.menu.AddComponent<Menu>().panel = Panel("MenuPanel", false);
		manager.purchase = new GameObject("Purchase");
		manager.purchase.AddComponent<Purchase>().manager = manager;
		GameObject c = new GameObject("CameraContainer");
		c.tag = "MainCamera";
		c.transform.position = new Vector3(7, 10, -5);
		c.AddComponent<Camera>().orthographicSize = 7.5f;
		c.AddComponent<CameraContainer>();
	}

	private static GameObject Panel(string name, bool active)
	{
		GameObject p = new GameObject(name);
		p.SetActive(active);
		panels.Add(p);
		return p;
	}

	//key NAME, touch X Y, mouse B down|hold|up X Y, wait S, OR A MANAGER METHOD WITH ITS ARGUMENTS
	public static void Run(string line)
	{
		// Words are split on single spaces, so "mouse 0 down 350 150" sets button 0, state down
		// and position (350, 150, 0).
		string[] w = line.Split(' ');
		if(w[0] == "key")
		{
			Input.key = w[1];
		}
		else if(w[0] == "touch")
		{
			Input.touches.Add(new Vector2(float.Parse(w[1]), float.Parse(w[2])));
		}
		else if(w[0] == "mouse")
		{
			Input.button = int.Parse(w[1]);
			Input.buttonState = w[2];
			Input.mousePosition = new Vector3(float.Parse(w[3]), float.Parse(w[4]), 0);
		}
		else if(w[0] == "wait")
		{
			// wait 2 runs 100 frames, then the 25 below.
			Engine.Run(float.Parse(w[1]));
		}
		else
		{
			// Any other first word names a public Manager method, each following word converted to
			// the matching parameter's type; an unknown name gives a null MethodInfo and the call
			// throws.
			MethodInfo m = typeof(Manager).GetMethod(w[0]);
			m.Invoke(manager, m.GetParameters().Select((p, i) => Convert.ChangeType(w[i + 1], p.ParameterType)).ToArray());
		}
		// Input set above is read in the first of these 25 frames, then Frame clears key, button
		// and touches.
		Engine.Run(0.5f);
	}

	public static string Show()
	{
		List<string> s = new List<string> { "scene " + scene };
		foreach(GameObject g in Engine.objects.Where(g => g.activeSelf))
		{
			if(g.GetComponent<Text>() is Text t)
			{
				s.Add(g.name + " " + t.text);
			}
			if(panels.Contains(g))
			{
				s.Add("panel " + g.name);
			}
			if(g.GetComponent<Fader>() is Fader f)
			{
				s.Add("fade " + f.alpha.ToString("0.##"));
			}
			if(g.GetComponent<Camera>())
			{
				s.Add("camera " + g.transform.position);
			}
			// The name is cut to four characters, so a clone named A005(Clone) shows as A005,
			// followed by position, y angle and lit when its Light is enabled.
			if(g.tag == "Obj")
			{
				Light l = g.GetComponent<Light>();
				s.Add(g.name.Substring(0, 4) + " " + g.transform.position + " r" + g.transform.eulerAngles.y + (l && l.enabled ? " lit" : ""));
			}
		}
		return string.Join("\n", s);
	}
}
