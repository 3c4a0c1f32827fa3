using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Plays the game as the example joins it: its scenes, and its input one line a frame.
/// </summary>
public class GameTests
{
	readonly StringWriter output = new StringWriter();

	public GameTests()
	{
		// Engine lines go to the console, so capturing it lets Printed count them.
		Console.SetOut(output);
		// Objects and singletons are static and outlive a test, so each test clears them before
		// building the menu again.
		Engine.objects.Clear();
		AudioController.Singleton = null;
		GameController1.Singleton = null;
		(Time.deltaTime, Time.time, Time.fixedTime) = (0.02f, 0, 0);
		Program.Start();
		// Load has already run Awake. This frame runs Start and the first Update.
		Play("");
	}

	static void Play(params string[] lines)
	{
		foreach (var line in lines)
			Program.Play(line);
	}

	/// <summary>
	/// Frames of another length: 0.01 s gives a physics step every other frame, 0.04 s two a frame.
	/// </summary>
	static void PlayAt(float frameTime, params string[] lines)
	{
		// Restored to 0.02 afterwards, not to whatever it was before.
		Time.deltaTime = frameTime;
		Play(lines);
		Time.deltaTime = 0.02f;
	}

	static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);
	static AudioController Audio => AudioController.Singleton;
	static Animator Player => Find("Player").GetComponent<Animator>();
	static bool Shown(string name) => Find(name).activeSelf;
	/// <summary>
	/// Matches on the text after the "[frame] " prefix and counts across everything printed in this
	/// test.
	/// </summary>
	int Printed(string line) => output.ToString().Split('\n').Count(l => l.EndsWith("] " + line));

	[Fact]
	public void AudioPlaysClipsByNameOnTheirSourcesAndStops()
	{
		Audio.PlayEffectFx("Plim");
		Audio.PlayMusic("Fase1");
		Audio.PlayVoice("Voz1_1");
		var sources = new[] { Audio.sfx, Audio.music, Audio.voice };
		Assert.Equal(new[] { "Plim", "Fase1", "Voz1_1" }, sources.Select(s => s.clip.name));
		Audio.StopMusic();
		Assert.Equal(new[] { true, false, true }, sources.Select(s => s.isPlaying));
		Audio.StopAll();
		Assert.DoesNotContain(sources, s => s.isPlaying);
		Assert.Throws<KeyNotFoundException>(() => Audio.PlayMusic("Plim"));
	}

	[Fact]
	public void TheFirstAudioControllerSurvivesLoadsAndIsNotReplaced()
	{
		var first = Audio;
		Play("Play", "");
		Assert.Contains(first.gameObject, Engine.objects);
		// Only marks the scene as pending. It loads at the end of the next frame, after Update.
		SceneManager.LoadScene(0);
		Play("", "");
		Assert.Equal(1, Engine.objects.Count(o => o.name == "Audio"));
		Assert.Same(first, Audio);
	}

	[Fact]
	public void MenuSlidersSetTheVolumesAndStartAtThem()
	{
		Play("Music=0.2 Sfx=0.4 Voice=0.6");
		Assert.Equal((0.2f, 0.4f, 0.6f), (Audio.music.volume, Audio.sfx.volume, Audio.voice.volume));
		SceneManager.LoadScene(0);
		Play("", "");
		var menu = Find("Menu").GetComponent<MenuController>();
		Assert.Equal((0.2f, 0.4f, 0.6f), (menu.musicSlider.value, menu.sfxSlider.value, menu.voiceSlider.value));
	}

	[Fact]
	public void MenuShowsOnePanelAtATimeAndQuits()
	{
		var (main, options) = (Find("Main").GetComponent<CanvasGroup>(), Find("Options").GetComponent<CanvasGroup>());
		Play("Options");
		Assert.Equal((0f, false, false), (main.alpha, main.interactable, main.blocksRaycasts));
		Assert.Equal((1f, true, true), (options.alpha, options.interactable, options.blocksRaycasts));
		Play("Back");
		Assert.Equal((1f, 0f), (main.alpha, options.alpha));
		Application.quit = false;
		Play("Quit");
		Assert.True(Application.quit);
	}

	[Fact]
	public void DialogShowsEachLineWithItsVoiceAndClosesOnTheLast()
	{
		var lines = DialogTree.Load("fase1").lines;
		Play("Play", "");
		Assert.Equal((lines[0].text, lines[0].audio), (Find("Line").GetComponent<Text>().text, Audio.voice.clip.name));
		Play("Space", "");
		Assert.Equal((lines[1].text, lines[1].audio), (Find("Line").GetComponent<Text>().text, Audio.voice.clip.name));
		// Zeroed here so the assertion below shows that closing the dialog sets it back to 1.
		Time.timeScale = 0;
		Play("Space", "", "Space");
		Assert.False(Shown("DialogPanel"));
		Assert.Equal(1, Time.timeScale);
		Assert.Throws<NullReferenceException>(() => DialogTree.Load("none"));
	}

	[Fact]
	public void LevelOneStartsItsMusicWithoutTheLamp()
	{
		Play("Play");
		Assert.Equal(1, Engine.scene);
		Assert.Equal("Fase1", Audio.music.clip.name);
		Assert.False(GameController1.Singleton.gotLamp);
	}

	[Fact]
	public void LevelTwoStopsItsMusicOnTheSilenceAndStartsTheSecondTrackOnce()
	{
		Play("Play", "Player@Bear E");
		Assert.Equal("Fase2_1", Audio.music.clip.name);
		Play("Space", "", "");
		Assert.False(Audio.music.isPlaying);
		Play("Space", "", "", "Space", "", "");
		Assert.Equal("Fase2_2", Audio.music.clip.name);
		Assert.Equal(1, Printed("Music plays Fase2_2"));
	}

	[Fact]
	public void WalkingMovesByVelocityAndShiftRunsUntilReleased()
	{
		Play("Play", "Vertical=1*10");
		var movements = Find("Player").GetComponent<Movements>();
		// Ten frames of 0.02 s at velocity 1 give 0.2 along z.
		Assert.Equal(0.2f, movements.transform.position.z, 3);
		Assert.True(Player.GetBool("Walk"));
		Assert.Equal("Passo Normal", Audio.sfx.clip.name);
		Play("Vertical=1 LeftShift");
		Assert.Equal((2f, true), (movements.vel, Player.GetBool("Run")));
		Play("Vertical=1");
		Assert.Equal((1f, false), (movements.vel, Player.GetBool("Run")));
		Play("");
		Assert.False(Player.GetBool("Walk"));
	}

	[Fact]
	public void JumpsOnlyWhileTheGroundSensorTouches()
	{
		Play("Play", "Space", "");
		Assert.Equal(0, Printed("Player Jump True"));
		Play("GroundCheck@Floor Space");
		Assert.True(Player.GetBool("Jump"));
		// The empty frame releases Space, so the next Space counts as pressed again.
		Play("", "Space");
		Assert.Equal(1, Printed("Player pushed by (0.00, 270.00, 0.00)"));
		// Still on the floor after leaving another collider.
		Play("GroundCheck@Floor GroundCheck@Lamp", "GroundCheck@Floor", "GroundCheck@Floor Space");
		Assert.Equal(2, Printed("Player pushed by (0.00, 270.00, 0.00)"));
	}

	[Fact]
	public void EOnTheBoxGrabsItWithTurningLockedAndItsReleaseLetsGo()
	{
		Play("Play", "Player@Lamp E", "", "Player@Socket E", "Horizontal=1");
		// At 0.01 s a frame may have no physics step, so the contact is given on both frames.
		PlayAt(0.01f, "Player@Box", "Player@Box E");
		var (player, box) = (Find("Player").transform, Find("BoxRoot").transform);
		// Both the player's Movements and the box's PushBox take it.
		Assert.Same(player, box.parent);
		Assert.Equal(2, Printed("BoxRoot re-parented to Player"));
		Play("E Vertical=1 Horizontal=1*10");
		// Still facing the 3 degrees turned before the grab.
		Assert.Equal(0.2f * MathF.Sin(MathF.PI / 60), player.position.x, 3);
		// The box is a child of the player, so it moves the same 0.2 along z.
		Assert.Equal(0.2f, box.position.z, 3);
		Assert.Equal("Enroscar", Audio.sfx.clip.name);
		Play("E Vertical=1*20");
		Assert.Equal("Arrastar", Audio.sfx.clip.name);
		Play("Vertical=1*5");
		Assert.Null(box.parent);
		Assert.False(Player.GetBool("Grab"));
		Assert.Equal("Arrastar", Audio.sfx.clip.name);
		Play("Vertical=1*20");
		Assert.Equal("Passo Normal", Audio.sfx.clip.name);
	}

	[Fact]
	public void TheLampIsTakenOnlyByThePlayerWithE()
	{
		Play("Play", "Player@Lamp", "Floor@Lamp E");
		Assert.False(Shown("CenterPieces"));
		PlayAt(0.01f, "Player@Lamp", "Player@Lamp E");
		Assert.True(GameController1.Singleton.gotLamp);
		Assert.True(Shown("CenterPieces"));
		Assert.Null(Find("Lamp"));
		Assert.Equal("Plim", Audio.sfx.clip.name);
	}

	[Fact]
	public void TheSocketLightsTheLampAndShowsTheLavaAndTheBox()
	{
		Play("Play", "Player@Lamp E", "");
		// A 0.04 s frame has two physics steps, yet the sound must play only once.
		PlayAt(0.04f, "Player@Socket E");
		Assert.True(Shown("LitLamp") && Shown("Lava") && Shown("BoxRoot"));
		Assert.Equal("Enroscar", Audio.sfx.clip.name);
		Assert.Equal(1, Printed("Sfx plays Enroscar"));
	}

	[Fact]
	public void TheRingShowsThePanelThatOpensOnEnterAndClosesOnExit()
	{
		Play("Play");
		PlayAt(0.01f, "Player@Ring", "Player@Ring E");
		Assert.True(Shown("Panel"));
		Play("Player@Panel", "Player@Panel");
		// Two frames in contact give one enter and two stays, so the door opens once and does not
		// close.
		Assert.Equal((1, 0), (Printed("Panel plays OpenDoor"), Printed("Panel plays CloseDoor")));
		Play("");
		// The empty frame drops the contact. The exit closes the door.
		Assert.Equal(1, Printed("Panel plays CloseDoor"));
	}

	[Fact]
	public void TheLavaSendsThePlayerBackToTheSpawnPoint()
	{
		Play("Play", "Player@Lamp E", "", "Player@Socket E", "Vertical=1*10", "Player@Lava");
		Assert.Equal(Find("SpawnPoint").transform.position, Find("Player").transform.position);
	}

	[Fact]
	public void TheBearStopsTheAudioAndLoadsLevelTwo()
	{
		Play("Play");
		PlayAt(0.01f, "Player@Bear", "Player@Bear E");
		Assert.Equal((1, 1), (Printed("Music stops"), Printed("Voice stops")));
		Assert.Equal("Plim", Audio.sfx.clip.name);
		Assert.Equal(2, Engine.scene);
	}

	[Fact]
	public void TheEndingFadesToBlackAndReturnsToTheMenuAfterBipFinal()
	{
		Play("Play", "Player@Bear E", "Player@End");
		Assert.False(Audio.music.isPlaying || Audio.voice.isPlaying);
		Assert.Equal("BipFinal", Audio.sfx.clip.name);
		Play("*20");
		// The stub's Color is not clamped, so alpha can pass 1.
		Assert.True(Find("BlackPanel").GetComponent<Image>().color.a > 1);
		Assert.Equal(2, Engine.scene);
		Play("*10");
		Assert.Equal(0, Engine.scene);
	}

	[Fact]
	public void FadeInRaisesTheAlphaThenSwapsInTheOpaqueMaterial()
	{
		Play("Play", "Player@Bear E", "");
		var quad = Find("Quad").GetComponent<MeshRenderer>();
		var alpha = quad.material.color.a;
		Play("");
		// One frame raises alpha by 0.01.
		Assert.Equal(alpha + 0.01f, quad.material.color.a, 4);
		Play("*60");
		Assert.Equal("Opaque", quad.material.name);
	}
}
