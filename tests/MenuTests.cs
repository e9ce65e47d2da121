using UnityEngine;
using Xunit;

public class MenuTests : Scene
{
	Buttons Menu ()
	{
		GameObject g = Obj ("Menu");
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

	[Fact]
	public void G1_main_menu_plays_music_toggles_sound_and_loads_the_mission_picker ()
	{
		Buttons b = Menu ();
		Engine.Step ();
		Assert.True (b.audio.isPlaying);
		Assert.Equal (1, PlayerPrefs.GetInt ("first"));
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
}
