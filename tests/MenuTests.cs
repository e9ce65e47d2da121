/*
 * Exercises the game's menu, mission picker, pause, game-over, scope, aiming and save scripts.
 * Each test builds its scene objects by hand, drives input and time through the engine, and then
 * asserts what the scripts changed. A private builder per screen (Menu, Picker, Pausing, Scope and
 * so on) adds the component and fills its public fields with GUI textures and selector arrays,
 * whose entries 0 and 1 the tests compare. The builder then activates the object, and most
 * builders also step one frame so start-up runs before any input. The scripts are driven only
 * through the shared Input, PlayerPrefs, Application and Time state, which the tests set and read
 * back. Static flags such as Pause.isPaused or EnemyFire.is_game_over are reset by the builders
 * that rely on them. Application.LevelLoads and OpenedURLs are compared as ordered lists, so a
 * single assertion also proves that no other load happened before.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	/// <summary>
	/// One clip instance shared by the builders that take a click sound, so a test can assert that
	/// exactly this clip was played as a one-shot.
	/// </summary>
	static readonly AudioClip click = new AudioClip ("click");

	/// <summary>
	/// Builds the main menu with play, more and sound buttons 100 units apart on one row. It
	/// activates the object but does not step, so each test decides what happens before start-up;
	/// G1_rule starts the audio first.
	/// </summary>
	Buttons Menu ()
	{
		GameObject g = Obj ("Menu");
		// Added before Buttons; the tests read its play state through b.audio.
		g.AddComponent<AudioSource> ();
		Buttons b = g.AddComponent<Buttons> ();
		b.play = Gui ("play", 100, 100);
		b.more = Gui ("more", 200, 100);
		b.audiob = Gui ("sound", 300, 100);
		b.playSelectors = Textures ();
		b.moreSelectors = Textures ();
		b.audiobSelectors = Textures ();
		b.button_click = new AudioClip ("click");
		g.SetActive (true);
		return b;
	}

	/// <summary>An object of the scene, shown or hidden.</summary>
	static GameObject Thing (string name, bool shown = true)
	{
		var g = new GameObject (name);
		g.SetActive (shown);
		return g;
	}

	/// <summary>An object whose scripts need an audio source; playing as one that plays on awake.</summary>
	static GameObject Sounding (string name, bool playing = false)
	{
		GameObject g = Obj (name);
		AudioSource a = g.AddComponent<AudioSource> ();
		if (playing)
			a.Play ();
		return g;
	}

	/// <summary>One frame with one touch in that phase.</summary>
	static void Touching (TouchPhase phase, float x, float y)
	{
		Input.SetTouches (Finger (phase, x, y));
		Engine.Step ();
	}

	/// <summary>Mouse button 0 down and up over the point.</summary>
	static void Click (float x, float y)
	{
		Input.mousePosition = new Vector3 (x, y, 0);
		Press ("mouse 0");
	}

	/// <summary>The Android back key pressed, then long enough for a 0.2 s wait.</summary>
	static void Back ()
	{
		Press ("escape");
		Engine.Run (0.3f);
	}

	/// <summary>
	/// First launch with no saved keys: the first step starts the music and sets first to 1.
	/// Tapping sound stores ON as 1, stops the music and shows selector 1. Play loads SelectLevel
	/// and more opens one URL.
	/// </summary>
	[Fact]
	public void G1_main_menu_plays_music_toggles_sound_and_loads_the_mission_picker ()
	{
		Buttons b = Menu ();
		Engine.Step ();
		Assert.True (b.audio.isPlaying);
		Assert.Equal (1, PlayerPrefs.GetInt ("first"));
		// The point 310,110 lies 10 units right of and above the sound button's placement at
		// 300,100; every tap and click meant to hit a button in this class uses the same offset.
		Tap (310, 110);
		Assert.Equal (1, PlayerPrefs.GetInt ("ON"));
		Assert.False (b.audio.isPlaying);
		Assert.Same (b.audiobSelectors [1], b.audiob.texture);
		Tap (110, 110);
		Assert.Equal (new object[] { "SelectLevel" }, Application.LevelLoads);
		Tap (210, 110);
		Assert.Single (Application.OpenedURLs);
		NoErrors ();
	}

	/// <summary>
	/// Later launch with sound off: first and ON are both 1 before the menu exists, so start-up
	/// must stop music that is already playing and show the off texture.
	/// </summary>
	[Fact]
	public void G1_rule_later_launch_keeps_sound_off_pressed_looks_and_back_key ()
	{
		PlayerPrefs.SetInt ("first", 1);
		PlayerPrefs.SetInt ("ON", 1);
		Buttons b = Menu ();
		// Playing before the first step means that the false isPlaying below shows start-up
		// stopping it, not music that never began.
		b.audio.Play ();
		Engine.Step ();
		Assert.False (b.audio.isPlaying);
		Assert.Same (b.audiobSelectors [1], b.audiob.texture);
		// Touches beginning on play, then on more, switch each to its pressed selector 1. Ending
		// at 600,400, far from both, restores selector 0 on each without loading a level or
		// opening a URL.
		Touching (TouchPhase.Began, 110, 110);
		Assert.Same (b.playSelectors [1], b.play.texture);
		Touching (TouchPhase.Began, 210, 110);
		Assert.Same (b.moreSelectors [1], b.more.texture);
		Touching (TouchPhase.Ended, 600, 400);
		Assert.Same (b.playSelectors [0], b.play.texture);
		Assert.Same (b.moreSelectors [0], b.more.texture);
		Assert.Empty (Application.LevelLoads);
		Assert.Empty (Application.OpenedURLs);
		// A second sound tap flips ON back to 0, restarts the music and returns the button to
		// selector 0.
		Tap (310, 110);
		Assert.Equal (0, PlayerPrefs.GetInt ("ON"));
		Assert.True (b.audio.isPlaying);
		Assert.Same (b.audiobSelectors [0], b.audiob.texture);
		// The menu's escape load is asserted with no Engine.Run after the press, unlike the Credit
		// screen's delayed load in G3.
		Press ("escape");
		Assert.Equal (new object[] { "LevelSelection" }, Application.LevelLoads);
		NoErrors ();
	}

	/// <summary>
	/// Builds an EnumButton on its own GUI texture, named after the enum value and placed at height
	/// 100. The button's texture and selector fields point at that same object.
	/// </summary>
	EnumButton Button (btns type, float x)
	{
		GUITexture t = Gui (type.ToString (), x, 100);
		EnumButton e = t.gameObject.AddComponent<EnumButton> ();
		e.btnsType = type;
		e.btn_guitexture = t;
		e.btn_tex2d = Textures ();
		return e;
	}

	/// <summary>
	/// Loads happen on release. A tap on Play loads SelectLevel and leaves selector 1. With the
	/// mouse held over next, the texture is still selector 0; only after release does it become 1,
	/// and Credits is loaded.
	/// </summary>
	[Fact]
	public void G2_menu_buttons_load_on_touch_release_and_mouse_up ()
	{
		EnumButton play = Button (btns.Play, 100);
		EnumButton next = Button (btns.next, 200);
		Engine.Step ();
		Tap (110, 110);
		Assert.Equal (new object[] { "SelectLevel" }, Application.LevelLoads);
		Assert.Same (play.btn_tex2d [1], play.btn_guitexture.texture);
		// Mouse down and up are set in separate steps rather than through Press, so the frame in
		// between shows the state while the button is still held.
		Input.mousePosition = new Vector3 (210, 110, 0);
		Input.SetKey ("mouse 0", true);
		Engine.Step ();
		Assert.Same (next.btn_tex2d [0], next.btn_guitexture.texture);
		Input.SetKey ("mouse 0", false);
		Engine.Step ();
		Assert.Same (next.btn_tex2d [1], next.btn_guitexture.texture);
		Assert.Equal (new object[] { "SelectLevel", "Credits" }, Application.LevelLoads);
		NoErrors ();
	}

	/// <summary>
	/// Began on Play but ended at 400,300, away from it: nothing loads and the texture is back at
	/// selector 0.
	/// </summary>
	[Fact]
	public void G2_rule_touch_released_off_the_button_does_nothing ()
	{
		EnumButton play = Button (btns.Play, 100);
		Engine.Step ();
		Touching (TouchPhase.Began, 110, 110);
		Touching (TouchPhase.Ended, 400, 300);
		Assert.Empty (Application.LevelLoads);
		Assert.Same (play.btn_tex2d [0], play.btn_guitexture.texture);
		NoErrors ();
	}

	/// <summary>
	/// On WindowsPlayer, escape loads nothing even after 0.3 s. On Android nothing is loaded after
	/// 0.1 s, and MainMenu is loaded by 0.3 s in all, so the delay lies between those two times.
	/// </summary>
	[Fact]
	public void G3_credits_back_key_loads_the_main_menu_after_a_fifth_of_a_second ()
	{
		GameObject g = Obj ("Credits");
		g.AddComponent<Credit> ();
		g.SetActive (true);
		Engine.Step ();
		Application.platform = RuntimePlatform.WindowsPlayer;
		Back ();
		Assert.Empty (Application.LevelLoads);
		Application.platform = RuntimePlatform.Android;
		Press ("escape");
		Engine.Run (0.1f);
		Assert.Empty (Application.LevelLoads);
		Engine.Run (0.2f);
		Assert.Equal (new object[] { "MainMenu" }, Application.LevelLoads);
		NoErrors ();
	}

	/// <summary>
	/// Builds the city screen with a single city1 button. Passing playing as true starts the music
	/// before the first step, which the sound-off test needs.
	/// </summary>
	SelectionMission Cities (bool playing = false)
	{
		GameObject g = Sounding ("Cities", playing);
		SelectionMission s = g.AddComponent<SelectionMission> ();
		s.city1 = Gui ("city1", 100, 100);
		s.buttonClick = click;
		g.SetActive (true);
		Engine.Step ();
		return s;
	}

	[Fact]
	public void G4_city_screen_plays_music_opens_the_picker_and_goes_back ()
	{
		SelectionMission s = Cities ();
		Assert.True (s.audio.isPlaying);
		// 300,300 is away from city1 at 100,100, so the click must not load anything.
		Click (300, 300);
		Assert.Empty (Application.LevelLoads);
		Click (110, 110);
		Assert.Equal (new object[] { "SelectLevel" }, Application.LevelLoads);
		// The load also plays the shared click exactly once as a one-shot.
		Assert.Equal (new[] { click }, s.audio.OneShots);
		Back ();
		Assert.Equal (new object[] { "SelectLevel", "MainMenu" }, Application.LevelLoads);
		NoErrors ();
	}

	/// <summary>
	/// With ON at 1, start-up stops the music that was already playing, and the click is not
	/// played; the load still happens.
	/// </summary>
	[Fact]
	public void G4_rule_sound_off_stops_the_music_and_the_click ()
	{
		PlayerPrefs.SetInt ("ON", 1);
		SelectionMission s = Cities (true);
		Assert.False (s.audio.isPlaying);
		Click (110, 110);
		Assert.Equal (new object[] { "SelectLevel" }, Application.LevelLoads);
		Assert.Empty (s.audio.OneShots);
		NoErrors ();
	}

	/// <summary>
	/// Stores unlocked and the static mission_no before the component's first step, so start-up
	/// sees them. load, home, back and next sit 100 units apart on one row. Loading and lock images
	/// start hidden, and only mission1 starts shown.
	/// </summary>
	SelectLevel Picker (int unlocked, bool saved = false)
	{
		PlayerPrefs.SetInt ("unlocked", unlocked);
		// mission_no is static, so every call sets it; otherwise a value left by an earlier test
		// would carry over.
		SelectLevel.mission_no = saved;
		GameObject g = Sounding ("Picker");
		SelectLevel s = g.AddComponent<SelectLevel> ();
		s.load = Gui ("load", 100, 100);
		s.home = Gui ("home", 200, 100);
		s.back = Gui ("back", 300, 100);
		s.next = Gui ("next", 400, 100);
		s.loading = Gui ("loading", 500, 300);
		s.loading.active = false;
		s.lockedImg = Gui ("lock", 600, 300);
		s.lockedImg.active = false;
		s.loadSelectors = Textures ();
		s.homeSelectors = Textures ();
		s.backSelectors = Textures ();
		s.nextSelectors = Textures ();
		s.button_click = click;
		s.levels = new[] { Thing ("mission1"), Thing ("mission2", false), Thing ("mission3", false) };
		g.SetActive (true);
		Engine.Step ();
		return s;
	}

	/// <summary>
	/// With unlocked at 1, next hides mission1 at once and shows mission2 after 0.6 s without the
	/// lock. Load then gives counterStrike2 and shows loading, and home loads MainMenu.
	/// </summary>
	[Fact]
	public void G5_mission_picker_pages_loads_an_open_mission_and_goes_home ()
	{
		SelectLevel s = Picker (1);
		Tap (410, 110);
		Assert.False (s.levels [0].active);
		Engine.Run (0.6f);
		Assert.True (s.levels [1].active);
		Assert.False (s.lockedImg.active);
		Tap (110, 110);
		Assert.Equal (new object[] { "counterStrike2" }, Application.LevelLoads);
		Assert.True (s.loading.active);
		Tap (210, 110);
		Assert.Equal (new object[] { "counterStrike2", "MainMenu" }, Application.LevelLoads);
		NoErrors ();
	}

	/// <summary>
	/// With unlocked at 0, the swap shows nothing at 0.46 s and mission2 by 0.52 s, so the swap
	/// delay falls between those times. Mission2 has index 1, above unlocked 0, so the lock shows
	/// and load refuses. Back (310,110) returns to mission1 at index 0, which loads counterStrike1.
	/// </summary>
	[Fact]
	public void G5_rule_lock_past_unlocked_refuses_load_and_pages_swap_after_half_a_second ()
	{
		SelectLevel s = Picker (0);
		Tap (410, 110);
		Engine.Run (0.46f);
		Assert.False (s.levels [0].active);
		Assert.False (s.levels [1].active);
		Engine.Run (0.06f);
		Assert.True (s.levels [1].active);
		Assert.True (s.lockedImg.active);
		Tap (110, 110);
		Assert.Empty (Application.LevelLoads);
		Assert.False (s.loading.active);
		Tap (310, 110);
		Assert.False (s.levels [1].active);
		Assert.False (s.lockedImg.active);
		Engine.Run (0.6f);
		Assert.True (s.levels [0].active);
		Assert.False (s.lockedImg.active);
		Tap (110, 110);
		Assert.Equal (new object[] { "counterStrike1" }, Application.LevelLoads);
		NoErrors ();
	}

	/// <summary>
	/// With mission_no true and the saved counterStrike value 2, the picker moves from mission1 to
	/// mission3 (index 2) after 0.6 s. Unlocked 2 lets that index load as counterStrike3.
	/// </summary>
	[Fact]
	public void G5_rule_opens_on_the_saved_mission_and_back_key_goes_home ()
	{
		PlayerPrefs.SetInt ("counterStrike", 2);
		SelectLevel s = Picker (2, true);
		Assert.False (s.levels [0].active);
		Engine.Run (0.6f);
		Assert.False (s.levels [1].active);
		Assert.True (s.levels [2].active);
		Tap (110, 110);
		Assert.Equal (new object[] { "counterStrike3" }, Application.LevelLoads);
		Back ();
		Assert.Equal (new object[] { "counterStrike3", "MainMenu" }, Application.LevelLoads);
		NoErrors ();
	}

	/// <summary>
	/// With unlocked at 1, start-up shows level buttons 0 and 1 and the lock over the third only.
	/// It also starts the music and plays the swap clip once. Clicking the locked third loads
	/// nothing; clicking the second stores level 1, its index, and loads GameInfo.
	/// </summary>
	[Fact]
	public void G6_level_grid_shows_open_levels_and_loads_the_clicked_one ()
	{
		PlayerPrefs.SetInt ("unlocked", 1);
		GameObject g = Sounding ("Grid");
		SelectLevel1 s = g.AddComponent<SelectLevel1> ();
		s.swaping = new AudioClip ("swap");
		s.levels = new[] { Gui ("level1", 100, 100), Gui ("level2", 200, 100), Gui ("level3", 300, 100) };
		// The level buttons start hidden, so the assertions show start-up turning on only the
		// unlocked ones.
		foreach (GUITexture t in s.levels)
			t.active = false;
		s.lockedImg = new[] { Thing ("lock1"), Thing ("lock2"), Thing ("lock3") };
		g.SetActive (true);
		Engine.Step ();
		Assert.True (s.audio.isPlaying);
		Assert.Equal (new[] { s.swaping }, s.audio.OneShots);
		Assert.True (s.levels [0].active && s.levels [1].active);
		Assert.False (s.levels [2].active);
		Assert.False (s.lockedImg [0].active || s.lockedImg [1].active);
		Assert.True (s.lockedImg [2].active);
		Click (310, 110);
		Assert.Empty (Application.LevelLoads);
		Click (210, 110);
		Assert.Equal (1, PlayerPrefs.GetInt ("level"));
		Assert.Equal (new object[] { "GameInfo" }, Application.LevelLoads);
		Back ();
		Assert.Equal (new object[] { "GameInfo", "MainMenu" }, Application.LevelLoads);
		NoErrors ();
	}

	/// <summary>
	/// Builds the objective screen with Game and the pause button hidden, so starting the mission
	/// can be seen turning them on.
	/// </summary>
	ObjectiveScereen_1 Objective ()
	{
		GameObject g = Sounding ("Objective");
		ObjectiveScereen_1 o = g.AddComponent<ObjectiveScereen_1> ();
		o.Game = Thing ("Game", false);
		o.pauseButton = Thing ("PauseButton", false);
		o.startMission = Gui ("start", 100, 100);
		o.startSelector = Textures ();
		o.buttonClick = click;
		g.SetActive (true);
		Engine.Step ();
		return o;
	}

	/// <summary>
	/// Escape stores levelToLoad as -2 and loads Infinite. The start tap hides the screen's own
	/// object and shows Game and the pause button. It also returns start to selector 0 and plays
	/// the click once.
	/// </summary>
	[Fact]
	public void G7_objective_screen_starts_the_mission_and_escape_leaves ()
	{
		ObjectiveScereen_1 o = Objective ();
		Press ("escape");
		Assert.Equal (-2, PlayerPrefs.GetInt ("levelToLoad"));
		Assert.Equal (new object[] { "Infinite" }, Application.LevelLoads);
		Tap (110, 110);
		Assert.False (o.gameObject.active);
		Assert.True (o.Game.active);
		Assert.True (o.pauseButton.active);
		Assert.Same (o.startSelector [0], o.startMission.texture);
		Assert.Equal (new[] { click }, o.audio.OneShots);
		NoErrors ();
	}

	/// <summary>
	/// Released at 400,300, off the start button: the screen stays up, Game and the pause button
	/// stay hidden, and start keeps its pressed selector 1.
	/// </summary>
	[Fact]
	public void G7_rule_release_off_start_keeps_the_objective_screen ()
	{
		ObjectiveScereen_1 o = Objective ();
		Touching (TouchPhase.Began, 110, 110);
		Touching (TouchPhase.Ended, 400, 300);
		Assert.True (o.gameObject.active);
		Assert.False (o.Game.active);
		Assert.False (o.pauseButton.active);
		Assert.Same (o.startSelector [1], o.startMission.texture);
		NoErrors ();
	}

	/// <summary>
	/// Clears is_game_over and records counterStrike3 as loaded level index 3, so replay can be
	/// seen reloading by index rather than by name.
	/// </summary>
	Pause Pausing ()
	{
		EnemyFire.is_game_over = false;
		Application.SetLoadedLevel ("counterStrike3", 3);
		GameObject g = Sounding ("Pause");
		Pause p = g.AddComponent<Pause> ();
		p.pause = Gui ("pause", 100, 100);
		p.resume = Gui ("resume", 200, 100);
		p.quit = Gui ("quit", 300, 100);
		p.rePlay = Gui ("replay", 400, 100);
		p.pauseSelectors = Textures ();
		p.resumeSelectors = Textures ();
		p.quitSelectors = Textures ();
		p.replaySelectors = Textures ();
		p.pasuseWindow = Thing ("PauseWindow");
		p.button_click = click;
		g.SetActive (true);
		Engine.Step ();
		return p;
	}

	/// <summary>
	/// Pausing shows pasuseWindow at 0.5,0.5, spawns a pauseInter clone, sets timeScale to 0 and
	/// sets isPaused; resume undoes all of it. Quit and replay each follow a fresh pause tap, and
	/// both leave timeScale at 1. Replay loads by the index 3 set in Pausing, so LevelLoads holds a
	/// name and then a number.
	/// </summary>
	[Fact]
	public void G8_pause_stops_time_and_resume_quit_replay_restore_it ()
	{
		Pause p = Pausing ();
		Assert.False (p.pasuseWindow.active);
		Tap (110, 110);
		Assert.True (p.pasuseWindow.active);
		Assert.Equal (new Vector3 (0.5f, 0.5f, 0), p.pasuseWindow.transform.position);
		Assert.NotNull (GameObject.Find ("pauseInter(Clone)"));
		Assert.Equal (0, Time.timeScale);
		Assert.True (Pause.isPaused);
		Tap (210, 110);
		Assert.Equal (1, Time.timeScale);
		Assert.False (Pause.isPaused);
		Assert.False (p.pasuseWindow.active);
		Tap (110, 110);
		Tap (310, 110);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (new object[] { "MainMenu" }, Application.LevelLoads);
		Tap (110, 110);
		Tap (410, 110);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (new object[] { "MainMenu", 3 }, Application.LevelLoads);
		NoErrors ();
	}

	/// <summary>
	/// A second pause tap while paused spawns no new clone. After resuming with is_game_over set, a
	/// pause tap changes nothing at all.
	/// </summary>
	[Fact]
	public void G8_rule_pause_refused_when_paused_or_after_game_over ()
	{
		Pause p = Pausing ();
		Tap (110, 110);
		// Renaming the spawned clone means a later Find on the clone name only succeeds if another
		// one is made.
		GameObject.Find ("pauseInter(Clone)").name = "first ad";
		Tap (110, 110);
		Assert.Null (GameObject.Find ("pauseInter(Clone)"));
		Tap (210, 110);
		EnemyFire.is_game_over = true;
		Tap (110, 110);
		Assert.False (p.pasuseWindow.active);
		Assert.False (Pause.isPaused);
		Assert.Equal (1, Time.timeScale);
		Assert.Null (GameObject.Find ("pauseInter(Clone)"));
		// The Android back key held for frames pauses once, and pressed again while paused not at all.
		EnemyFire.is_game_over = false;
		Application.platform = RuntimePlatform.Android;
		Input.SetKey ("escape", true);
		Engine.Run (0.1f);
		Input.SetKey ("escape", false);
		Engine.Step ();
		Assert.True (Pause.isPaused);
		GameObject.Find ("pauseInter(Clone)").name = "back ad";
		Press ("escape");
		Assert.Null (GameObject.Find ("pauseInter(Clone)"));
		NoErrors ();
	}

	/// <summary>
	/// Does not step, so the game-over timing test measures its delay from a clean start with its
	/// own Engine.Run.
	/// </summary>
	GameOver Over (bool playing = false)
	{
		GameObject g = Sounding ("GameOver", playing);
		GameOver o = g.AddComponent<GameOver> ();
		o.rePlay = Gui ("replay", 100, 100);
		o.quit = Gui ("quit", 200, 100);
		o.rePlaySelectors = Textures ();
		o.quitSelectors = Textures ();
		o.button_click = click;
		o.bg_Music = new AudioClip ("over");
		g.SetActive (true);
		return o;
	}

	/// <summary>
	/// No ad clone exists at 1.9 s and one exists by 2.1 s, so the delay lies between. At that
	/// point the music plays, bg_Music has been played as a one-shot and time is stopped. Replay
	/// restores timeScale, loads level index 4 and clears every done flag; quit then loads
	/// MainMenu.
	/// </summary>
	[Fact]
	public void G9_game_over_shows_an_ad_after_two_seconds_and_replays_clean ()
	{
		Application.SetLoadedLevel ("counterStrike4", 4);
		// All seven flags are set true so the assertion after replay shows each one being cleared.
		Enemy1.done1 = Enemy2.done2 = Enemy3.done3 = Enemy4.done4 = Enemy5.done5 = Enemy6.done6 = Enemy7.done7 = true;
		GameOver o = Over ();
		Engine.Run (1.9f);
		Assert.Null (GameObject.Find ("Interstitial(Clone)"));
		Assert.Equal (1, Time.timeScale);
		Engine.Run (0.2f);
		Assert.NotNull (GameObject.Find ("Interstitial(Clone)"));
		Assert.True (o.audio.isPlaying);
		Assert.Contains (o.bg_Music, o.audio.OneShots);
		Assert.Equal (0, Time.timeScale);
		Tap (110, 110);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (new object[] { 4 }, Application.LevelLoads);
		Assert.False (Enemy1.done1 || Enemy2.done2 || Enemy3.done3 || Enemy4.done4 || Enemy5.done5 || Enemy6.done6 || Enemy7.done7);
		Tap (210, 110);
		Assert.Equal (new object[] { 4, "MainMenu" }, Application.LevelLoads);
		NoErrors ();
	}

	/// <summary>
	/// With ON at 1, the ad still appears and time still stops, but music that was already playing
	/// is stopped and no one-shot is played.
	/// </summary>
	[Fact]
	public void G9_rule_sound_off_silences_the_game_over_screen ()
	{
		PlayerPrefs.SetInt ("ON", 1);
		GameOver o = Over (true);
		Engine.Run (2.1f);
		Assert.NotNull (GameObject.Find ("Interstitial(Clone)"));
		Assert.False (o.audio.isPlaying);
		Assert.Empty (o.audio.OneShots);
		Assert.Equal (0, Time.timeScale);
		NoErrors ();
	}

	/// <summary>
	/// Start-up hides textures, guiPlayer and gun. Replay stores levelToLoad 1 and home stores -2,
	/// and both load Infinite.
	/// </summary>
	[Fact]
	public void G10_mission_failed_hides_the_game_and_replay_or_home_load_infinite ()
	{
		GameObject g = Sounding ("Failed");
		missionlFailed_1 f = g.AddComponent<missionlFailed_1> ();
		f.replay = Gui ("replay", 100, 100);
		f.home = Gui ("home", 200, 100);
		f.replaySelectors = Textures ();
		f.homeSelectors = Textures ();
		f.buttonClick = click;
		f.textures = Thing ("Textures");
		f.guiPlayer = Thing ("GuiPlayer");
		f.gun = Thing ("Gun");
		g.SetActive (true);
		Engine.Step ();
		Assert.False (f.textures.active || f.guiPlayer.active || f.gun.active);
		Tap (110, 110);
		Assert.Equal (1, PlayerPrefs.GetInt ("levelToLoad"));
		Assert.Equal (new object[] { "Infinite" }, Application.LevelLoads);
		Tap (210, 110);
		Assert.Equal (-2, PlayerPrefs.GetInt ("levelToLoad"));
		Assert.Equal (new object[] { "Infinite", "Infinite" }, Application.LevelLoads);
		NoErrors ();
	}

	/// <summary>A main camera, the two crosshairs (the small one showing) and the scope button.</summary>
	static Camera ScopeParts (out GameObject cross, out GameObject small, out GUITexture button)
	{
		GameObject c = Obj ("Camera", "MainCamera");
		Camera cam = c.AddComponent<Camera> ();
		c.SetActive (true);
		cross = Thing ("Crosshair", false);
		small = Thing ("CrosshairSmall");
		button = Gui ("scope", 700, 400);
		return cam;
	}

	/// <summary>
	/// Resets the three static flags first because they carry over between tests and decide whether
	/// the scope may zoom.
	/// </summary>
	ZoomSniper Scope (out Camera cam)
	{
		Pause.isPaused = false;
		EnemyFire.is_game_over = false;
		ZoomSniper.smallView = false;
		GameObject g = Obj ("Scope");
		ZoomSniper z = g.AddComponent<ZoomSniper> ();
		cam = ScopeParts (out z.crosshairTexture, out z.crosshairTextureSmall, out z.switchView);
		z.switchSelectors = Textures ();
		g.SetActive (true);
		Engine.Step ();
		return z;
	}

	/// <summary>
	/// Start-up sets smallView. Holding z zooms to field of view 20 with the large crosshair and
	/// selector 0, and releasing z returns to 70. Each scope tap toggles between the same two
	/// states, with smallView false while zoomed.
	/// </summary>
	[Fact]
	public void G11_scope_zooms_by_key_and_touch ()
	{
		Camera cam;
		ZoomSniper z = Scope (out cam);
		Assert.True (ZoomSniper.smallView);
		Input.SetKey ("z", true);
		Engine.Step ();
		Assert.Equal (20, cam.fieldOfView);
		Assert.True (z.crosshairTexture.active);
		Assert.False (z.crosshairTextureSmall.active);
		Assert.Same (z.switchSelectors [0], z.switchView.texture);
		Input.SetKey ("z", false);
		Engine.Step ();
		Assert.Equal (70, cam.fieldOfView);
		Assert.False (z.crosshairTexture.active);
		Assert.True (z.crosshairTextureSmall.active);
		Tap (710, 410);
		Assert.False (ZoomSniper.smallView);
		Assert.Equal (20, cam.fieldOfView);
		Assert.True (z.crosshairTexture.active);
		Tap (710, 410);
		Assert.True (ZoomSniper.smallView);
		Assert.Equal (70, cam.fieldOfView);
		Assert.True (z.crosshairTextureSmall.active);
		Assert.Same (z.switchSelectors [1], z.switchView.texture);
		NoErrors ();
	}

	/// <summary>
	/// After zooming by tap, one paused step forces the unzoomed state, and while paused neither z
	/// nor a tap zooms. Once unpaused, a tap zooms again, and setting game over forces it back on
	/// the next step.
	/// </summary>
	[Fact]
	public void G11_rule_scope_forced_back_while_paused_or_after_game_over ()
	{
		Camera cam;
		ZoomSniper z = Scope (out cam);
		Tap (710, 410);
		Pause.isPaused = true;
		Engine.Step ();
		Assert.True (ZoomSniper.smallView);
		Assert.False (z.crosshairTexture.active);
		Assert.True (z.crosshairTextureSmall.active);
		Assert.NotEqual (20, cam.fieldOfView);
		Input.SetKey ("z", true);
		Engine.Step ();
		Assert.NotEqual (20, cam.fieldOfView);
		Input.SetKey ("z", false);
		Tap (710, 410);
		Assert.True (ZoomSniper.smallView);
		Assert.False (z.crosshairTexture.active);
		Pause.isPaused = false;
		Tap (710, 410);
		Assert.True (z.crosshairTexture.active);
		EnemyFire.is_game_over = true;
		Engine.Step ();
		Assert.True (ZoomSniper.smallView);
		Assert.False (z.crosshairTexture.active);
		EnemyFire.is_game_over = false;
		NoErrors ();
	}

	/// <summary>
	/// ZoomSniper1 gets no selectors; both the tap and z toggle between 20 and 60, so its unzoomed
	/// field of view is 60 rather than 70.
	/// </summary>
	[Fact]
	public void G11_second_scope_zooms_between_20_and_60 ()
	{
		GameObject g = Obj ("Scope1");
		ZoomSniper1 z = g.AddComponent<ZoomSniper1> ();
		Camera cam = ScopeParts (out z.crosshairTexture, out z.crosshairTextureSmall, out z.switchView);
		g.SetActive (true);
		Engine.Step ();
		Tap (710, 410);
		Assert.Equal (20, cam.fieldOfView);
		Assert.True (z.crosshairTexture.active);
		Tap (710, 410);
		Assert.Equal (60, cam.fieldOfView);
		Assert.True (z.crosshairTextureSmall.active);
		Input.SetKey ("z", true);
		Engine.Step ();
		Assert.Equal (20, cam.fieldOfView);
		Input.SetKey ("z", false);
		Engine.Step ();
		Assert.Equal (60, cam.fieldOfView);
		Assert.False (z.crosshairTexture.active);
		NoErrors ();
	}

	/// <summary>
	/// blocker is a tag put on a Wall object, which is assigned as the gun's collision partner.
	/// </summary>
	Rotation Aim (string blocker = null)
	{
		GameObject g = Obj ("Gun");
		Rotation r = g.AddComponent<Rotation> ();
		if (blocker != null)
			r.collissionWith = Obj ("Wall", blocker);
		g.SetActive (true);
		Engine.Step ();
		return r;
	}

	/// <summary>The axis held for that long, from an unturned view; the angles reached.</summary>
	static Vector3 Turn (Rotation r, string axis, float value, float seconds = 1)
	{
		// The rotation is reset on every call, so the returned angles come from zero and do not
		// add up across calls.
		r.transform.rotation = Quaternion.identity;
		Input.SetAxis (axis, value);
		Engine.Run (seconds);
		Input.SetAxis (axis, 0);
		return r.transform.eulerAngles;
	}

	/// <summary>
	/// One second at Horizontal 1 ends at y 345, which is -15 wrapped into 0 to 360, and -1 ends at
	/// 15. Vertical 1 ends at x 15 and -1 at 345, so the view moves 15 degrees in the second the
	/// axis is held.
	/// </summary>
	[Fact]
	public void G12_axes_turn_the_view ()
	{
		Rotation r = Aim ();
		Assert.Equal (345, Turn (r, "Horizontal", 1).y, 0.1f);
		Assert.Equal (15, Turn (r, "Horizontal", -1).y, 0.1f);
		Assert.Equal (15, Turn (r, "Vertical", 1).x, 0.1f);
		Assert.Equal (345, Turn (r, "Vertical", -1).x, 0.1f);
		NoErrors ();
	}

	/// <summary>
	/// Tagged left, Horizontal 1 leaves the rotation at zero while -1 still turns. Retagged up,
	/// Vertical -1 is blocked and 1 is not.
	/// </summary>
	[Fact]
	public void G12_rule_blocker_stops_its_direction_only ()
	{
		Rotation r = Aim ("left");
		Assert.Equal (Vector3.zero, Turn (r, "Horizontal", 1));
		Assert.Equal (15, Turn (r, "Horizontal", -1).y, 0.1f);
		r.collissionWith.tag = "up";
		Assert.Equal (Vector3.zero, Turn (r, "Vertical", -1));
		Assert.Equal (15, Turn (r, "Vertical", 1).x, 0.1f);
		NoErrors ();
	}

	/// <summary>
	/// CreateData zeroes both counters. LoadData copies Sniper.bulletUsed, here 4, into the pref.
	/// Modify_Medic_kit_By(-1) on 2 kits leaves 1 and raises kitUsed from 0 to 1.
	/// </summary>
	[Fact]
	public void G22_save_data_zeroes_saves_bullets_and_counts_medic_kits ()
	{
		PlayerPrefs.SetInt ("bulletUsed", 5);
		PlayerPrefs.SetInt ("kitUsed", 3);
		SaveManagerJS.CreateData ();
		Assert.Equal (0, PlayerPrefs.GetInt ("bulletUsed"));
		Assert.Equal (0, PlayerPrefs.GetInt ("kitUsed"));
		Sniper.bulletUsed = 4;
		SaveManagerJS.LoadData ();
		Assert.Equal (4, PlayerPrefs.GetInt ("bulletUsed"));
		SaveManagerJS.medic_kit = 2;
		SaveManagerJS.Modify_Medic_kit_By (-1);
		Assert.Equal (1, SaveManagerJS.GetMedic_kit ());
		Assert.Equal (1, PlayerPrefs.GetInt ("kitUsed"));
		NoErrors ();
	}

	/// <summary>
	/// The first step with is_killed already true leaves Wreck1 in place. Setting the flag again
	/// and stepping once more removes both objects.
	/// </summary>
	[Fact]
	public void G23_objects_remove_themselves_once_killed ()
	{
		Destruction.is_killed = true;
		GameObject a = Obj ("Wreck1"), b = Obj ("Wreck2");
		a.AddComponent<Destruction> ();
		b.AddComponent<Destruction> ();
		a.SetActive (true);
		b.SetActive (true);
		Engine.Step ();
		Assert.NotNull (GameObject.Find ("Wreck1"));
		Destruction.is_killed = true;
		Engine.Step ();
		// Destroyed Unity objects compare equal to null, which is what these == null checks rely
		// on.
		Assert.True (a == null && b == null);
		Assert.Null (GameObject.Find ("Wreck2"));
		NoErrors ();
	}
}
