// The engine's part of the game: builds each scene's objects as its scene would, then plays one
// frame for each line of standard input (the README lists the words a line can hold).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Start();
		string line;
		// The loop ends when a Quit click sets Application.quit or when standard input runs out.
		while (!Application.quit && (line = Console.ReadLine()) != null)
			Play(line);
	}

	public static void Start()
	{
		// Builders are registered before Load(0), because Load calls the builder for its index and
		// an index with no builder throws KeyNotFoundException.
		Engine.scenes[0] = Menu;
		Engine.scenes[1] = Level1;
		Engine.scenes[2] = Level2;
		Engine.Load(0);
	}

	/// <summary>
	/// Runs one line: its menu clicks, then its frame, N times over where it ends in *N.
	/// </summary>
	public static void Play(string line)
	{
		// Text after '#' is dropped. "Vertical=1*10" gives ["Vertical=1", "10"], so the words are
		// held for ten frames. "*20" plays twenty frames with no input.
		var parts = line.Split('#')[0].Split('*');
		var keys = new List<KeyCode>();
		var axes = new Dictionary<string, float>();
		var contacts = new List<(GameObject, GameObject)>();
		// Looked up once per line, so clicks are accepted only while a Menu object exists.
		var menu = Find("Menu")?.GetComponent<MenuController>();
		var clicks = new Dictionary<string, Action<float>>
		{
			["Play"] = v => menu.BeginGame(),
			["Options"] = v => menu.SelectMenu(1),
			["Back"] = v => menu.SelectMenu(0),
			["Quit"] = v => menu.Quit(),
			["Music"] = v => { menu.musicSlider.value = v; menu.VolMusic(); },
			["Sfx"] = v => { menu.sfxSlider.value = v; menu.volSfx(); },
			["Voice"] = v => { menu.voiceSlider.value = v; menu.volVoice(); },
		};
		foreach (var word in parts[0].Split(' ', StringSplitOptions.RemoveEmptyEntries))
		{
			// Splits on both '@' and '=': "Player@Bear" gives ["Player", "Bear"] and "Music=0.2"
			// gives ["Music", "0.2"].
			var pair = word.Split('@', '=');
			// Key names are tried first, so a word that parses as a KeyCode never reaches the
			// later branches.
			if (Enum.TryParse(word, out KeyCode key))
				keys.Add(key);
			else if (word.Contains('@') && Find(pair[0]) is GameObject a && Find(pair[1]) is GameObject b)
				contacts.Add((a, b));
			else if (pair[0] is "Vertical" or "Horizontal" && pair.Length == 2)
				axes[pair[0]] = float.Parse(pair[1]);
			else if (pair[0] == "Inspect" && Find(pair[^1]) is GameObject o)
				Console.WriteLine($"{o.name} at {o.transform.position}, parent {o.transform.parent?.gameObject.name ?? "none"}, colour {o.GetComponent<MeshRenderer>()?.material.color ?? o.GetComponent<Image>()?.color}");
			else if (menu != null && clicks.TryGetValue(pair[0], out var click))
				click(pair.Length == 2 ? float.Parse(pair[1]) : 0);
			else
				Console.WriteLine("Unknown: " + word);
		}
		// Clicks and inspections above happen once, before any frame. The keys, axes and contacts
		// are then held for every frame. "*0" runs no frame.
		for (int i = parts.Length > 1 ? int.Parse(parts[1]) : 1; i > 0; i--)
			Engine.Frame(keys, axes, contacts);
	}

	static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

	static GameObject Make(string name, GameObject parent = null, bool active = true, string tag = "Untagged")
	{
		// Objects made while a scene is built print nothing, since Engine.Print is silenced during
		// Load.
		var o = new GameObject(name) { tag = tag };
		o.transform.SetParent(parent?.transform);
		o.SetActive(active);
		return o;
	}

	static void Menu()
	{
		var audio = Make("Audio").AddComponent<AudioController>();
		audio.sfx = Make("Sfx", audio.gameObject).AddComponent<AudioSource>();
		audio.music = Make("Music", audio.gameObject).AddComponent<AudioSource>();
		audio.voice = Make("Voice", audio.gameObject).AddComponent<AudioSource>();
		audio.audioFxNames = new[] { "Plim", "Enroscar", "Arrastar", "Passo Normal", "BipFinal" };
		audio.audioMusicNames = new[] { "Fase1", "Fase2_1", "Fase2_2" };
		audio.audioVoiceNames = new[] { "Voz1_1", "Voz1_2", "Voz1_3", "Voz2_1", "Voz2_2", "Voz2_3" };
		audio.audioFxArray = Blank(audio.audioFxNames);
		audio.audioMusicArray = Blank(audio.audioMusicNames);
		audio.audioVoiceArray = Blank(audio.audioVoiceNames);
		var menu = Make("Menu").AddComponent<MenuController>();
		menu.panels = new List<CanvasGroup> { Make("Main").AddComponent<CanvasGroup>(), Make("Options").AddComponent<CanvasGroup>() };
		// The Options panel starts hidden by alpha alone and stays active.
		menu.panels[1].alpha = 0;
		menu.musicSlider = Make("MusicSlider").AddComponent<Slider>();
		menu.sfxSlider = Make("SfxSlider").AddComponent<Slider>();
		menu.voiceSlider = Make("VoiceSlider").AddComponent<Slider>();
	}

	/// <summary>
	/// Placeholder clips: silent, half a second long.
	/// </summary>
	static AudioClip[] Blank(string[] names) => names.Select(n => new AudioClip { name = n, length = 0.5f }).ToArray();

	static DialogLoader Dialog()
	{
		var dialog = Make("Dialog").AddComponent<DialogLoader>();
		// Inactive, so Actor and Line under it are inactive in the hierarchy and get no messages
		// until it is shown.
		dialog.dialogPanel = Make("DialogPanel", null, false);
		dialog.actor = Make("Actor", dialog.dialogPanel).AddComponent<Text>();
		dialog.lineText = Make("Line", dialog.dialogPanel).AddComponent<Text>();
		return dialog;
	}

	static void Level1()
	{
		Make("Level1").AddComponent<GameController1>().dialogController = Dialog();
		var player = Make("Player", tag: "Player");
		var movements = player.AddComponent<Movements>();
		// The tests expect vel to be 2 while LeftShift is held.
		movements.run = 2;
		movements.isGround = Make("GroundCheck", player).AddComponent<coliderChao>();
		player.AddComponent<Animator>();
		player.AddComponent<Rigidbody>();
		Make("Floor");
		// Starts hidden, so Socket and its children get no messages until the lamp is taken.
		var centerPieces = Make("CenterPieces", null, false);
		Make("Lamp").AddComponent<GetLamp>().centerPieces = centerPieces;
		var socket = Make("Socket", centerPieces).AddComponent<PutLamp>();
		Make("LitLamp", socket.gameObject, false);
		socket.lava = Make("Lava", null, false);
		socket.lava.AddComponent<ReSpawn>().reSpawnPoint = Make("SpawnPoint");
		socket.box = Make("BoxRoot", null, false);
		Make("Box", socket.box, tag: "Box").AddComponent<PushBox>();
		var panel = Make("Panel", null, false);
		Make("Ring").AddComponent<GetRing>().pressurePanel = panel;
		var pressure = panel.AddComponent<PressPresurePanel>();
		pressure.anim = panel.AddComponent<Animation>();
		pressure.anim.clip = new AnimationClip { name = "OpenDoor" };
		Make("Bear").AddComponent<GetBear>();
	}

	static void Level2()
	{
		Make("Level2").AddComponent<GameController2>().dialogController = Dialog();
		// A bare object, so "Player@End" has a Player to name in level two.
		Make("Player", tag: "Player");
		var end = Make("End").AddComponent<EndGame>();
		end.blackPanel = Make("BlackPanel");
		end.blackPanel.AddComponent<Image>();
		var quad = Make("Quad").AddComponent<FadeIn>();
		quad.opaque = new Material { name = "Opaque", color = new Color(1, 1, 1, 1) };
		quad.gameObject.AddComponent<MeshRenderer>().material = new Material { name = "Fading", color = new Color(1, 1, 1, 0.5f) };
	}
}
