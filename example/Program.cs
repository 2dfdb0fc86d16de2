// Plays Unity's part: builds the scenes from code and sends the engine's messages.
using System;
using System.Collections.Generic;
using UnityEngine;
using Biker;
using biker;

/// <summary>
/// Keeps the whole scene as one flat list, children included, so messages reach objects in the
/// order they were added, not through their parents.
/// </summary>
public static class Host {
	public static List<GameObject> scene = new List<GameObject>();

	public static GameObject Add(string name, Transform parent = null) {
		GameObject go = new GameObject(name);
		// A null parent is skipped because the stub's parent setter adds the child to the new
		// parent's list and would throw on null.
		if (parent) go.transform.parent = parent;
		scene.Add(go);
		return go;
	}

	public static GameObject Find(string name) {
		// Gives the first object with that name, or null, so Click on a missing name throws.
		return scene.Find(go => go.name == name);
	}

	public static void Load(string name) {
		scene.Clear();
		Application.loadedLevelName = name;
		Application.isLoadingLevel = false;
		// A numeric name builds that level, "menu" builds the menu, and any other name, such as
		// "levelselect", leaves an empty scene; TryParse also sets loadedLevel to 0 for a
		// non-numeric name.
		if (int.TryParse(name, out Application.loadedLevel)) Level(Application.loadedLevel);
		else if (name == "menu") Menu();
		// Every object gets Awake before any gets Start; isLoadingLevel was cleared above, so a
		// LoadLevel call made here is picked up by the next Step.
		Send("Awake");
		Send("Start");
	}

	public static void Send(string message) {
		// Iterating a copy lets handlers add objects without breaking the loop, and the bool check
		// skips destroyed objects.
		foreach (GameObject go in scene.ToArray()) if (go) go.SendMessage(message);
	}

	public static void Step() {
		Send("FixedUpdate");
		Send("Update");
		Send("OnGUI");
		// A load requested during the step runs only after OnGUI, and it goes by name;
		// LoadLevel(int) leaves the name unchanged, so it reloads the current scene.
		if (Application.isLoadingLevel) Load(Application.loadedLevelName);
	}

	public static void Click(string name) {
		Find(name).SendMessage("OnMouseUp");
	}

	public static void Press(float x, float y) {
		Input.mousePosition = new Vector3(x, y, 0);
		// The click flag is raised only around this one OnGUI pass, so GUI.Button reports a press
		// at these coordinates once.
		Input.click = true;
		Send("OnGUI");
		Input.click = false;
	}

	public static string Labels() {
		string text = "";
		foreach (GameObject go in scene) if (go.GetComponent<TextMesh>()) text += go.GetComponent<TextMesh>().text + "; ";
		return text;
	}

	static void Menu() {
		string[] labels = { "new_game", "continue_game", "how_to_play", "settings_game", "exit_game", "lang" };
		foreach (string label in labels) Add(label).AddComponent<TextMesh>();
		foreach (string item in new string[] { "newGame", "continueGame", "howToPlay", "settings", "exitGame", "ru", "en" }) {
			menucontrol m = Add(item).AddComponent<menucontrol>();
			m.gameObject.AddComponent<Renderer>();
			m.newGame = false;
			// Each item clears newGame and then sets the field named like itself, so the host sets
			// just its own flag; the names must match public menucontrol fields, or GetField gives
			// null and this throws.
			typeof(menucontrol).GetField(item).SetValue(m, true);
			foreach (string label in labels) typeof(menucontrol).GetField(label).SetValue(m, Find(label).GetComponent<TextMesh>());
		}
	}

	static void Level(int n) {
		GameObject player = Add("bike");
		player.tag = "Player";
		player.AddComponent<Collider>();
		player.AddComponent<restart>();
		player.AddComponent<AudioSource>();
		motor engine = player.AddComponent<motor>();
		engine.motor1 = new AudioClip { name = "motor1" };
		engine.motor2 = new AudioClip { name = "motor2" };
		bike b = player.AddComponent<bike>();
		b.frontWheelC = Add("front", player.transform).transform;
		b.backWheelC = Add("back", player.transform).transform;
		b.frontWheel = Add("front collider", player.transform).AddComponent<WheelCollider>();
		b.backWheel = Add("back collider", player.transform).AddComponent<WheelCollider>();
		b.frontWheel.radius = 0.5f;
		b.Effect = Add("effect", player.transform).AddComponent<ParticleSystem>();
		b.camera = Add("camera").AddComponent<Camera>();
		b.moon = Add("moon").transform;
		gui hud = Add("gui").AddComponent<gui>();
		hud.restartTex = hud.exitTex = new Texture();
		Add("flag").AddComponent<flag>().level = n;
		Find("flag").AddComponent<Collider>();
		Add("tile").AddComponent<Animation>().gameObject.AddComponent<kachel>();
		GameObject geometry = Add("geometry");
		geometry.AddComponent<RebuildMeshOnWake>();
		pb_Object mesh = Add("ramp copy", Add("ramp", geometry.transform).transform).AddComponent<pb_Object>();
		// The two vertices differ by 0.01 on x but form one shared group, so rejoining makes them
		// equal; the mesh sits two levels below geometry.
		mesh.vertices = new Vector3[] { new Vector3(0, 0, 0), new Vector3(0.01f, 0, 0) };
		mesh.sharedIndices = new int[][] { new int[] { 0, 1 } };
	}

	static void Say(string what) {
		// Steps first so that a pending load finishes before the level name is printed.
		Step();
		Console.WriteLine(what + Application.loadedLevelName);
	}

	// Walks once through the game as a player would.
	static void Main() {
		Load("menu");
		Console.WriteLine(Labels());
		Click("ru");
		Console.WriteLine(Labels() + "Continue grey: " + (Find("continueGame").renderer.material.color == Color.grey));
		Click("newGame");
		Say("Select level loads ");
		Load("1");
		bike b = Find("bike").GetComponent<bike>();
		b.forward();
		Input.axes["Vertical"] = 1;
		for (int i = 0; i < 12; i++) Step();
		Console.WriteLine("torque " + b.backWheel.motorTorque + ", particles " + b.Effect.particleCount
			+ ", camera y " + b.camera.transform.position.y + ", " + b.audio.clip.name);
		Find("flag").SendMessage("OnTriggerEnter", b.collider);
		Say("flag saves " + PlayerPrefs.GetInt("level") + ", loads ");
		Press(100, 40);
		Say("HUD exit loads ");
		Click("continueGame");
		Say("Continue loads ");
		Press(100, 40);
		Step();
		Click("exitGame");
		Console.WriteLine("Exit quits: " + Application.quit);
	}
}
