/*
 * Checks that SoundMusicButtons shows the saved sound and music settings as white for on and red
 * for off, and that each tap flips and saves a setting. It also checks that taps after OnDisable
 * change nothing, and that SoundEffectsScript follows GameDataScript.isSoundOn unless the game is
 * paused. GameDataScript's static flags and PlayerPrefs outlast SceneTest's fresh scene, so each
 * test sets the values it reads.
 */
using UnityEngine;
using Xunit;

public class SoundSettingsTests : SceneTest
{
	/// <summary>
	/// Here the tk2dUIItem lives on a child named itemName and the sprite on the button's own
	/// object, so Colour goes through the item's parent.
	/// </summary>
	static tk2dUIItem Button(string name, string itemName)
	{
		GameObject go = Add(name, null, default);
		SoundMusicButtons button = go.AddComponent<SoundMusicButtons>();
		button.buttonSprite = go.AddComponent<SpriteRenderer>();
		button.uiButtonItem = Add(itemName, go, default).AddComponent<tk2dUIItem>();
		go.SendMessage("Awake");
		go.SendMessage("OnEnable");
		return button.uiButtonItem;
	}

	static Color Colour(tk2dUIItem item) => item.transform.parent.GetComponent<SpriteRenderer>().color;

	[Fact]
	public void ButtonsShowTheSavedSettingAndEachTapFlipsIt()
	{
		PlayerPrefs.SetInt("Sound", 1);
		PlayerPrefs.SetInt("Music", 0);
		// isMusicOn starts true so that the later false can only come from reading the saved Music
		// value of 0.
		GameDataScript.isMusicOn = true;
		tk2dUIItem sound = Button("buttons_sound", "soundItem");
		tk2dUIItem music = Button("musicButton", "buttons_music");

		Assert.Equal(Color.white, Colour(sound));
		Assert.True(GameDataScript.isSoundOn);
		Assert.Equal(Color.red, Colour(music));
		Assert.False(GameDataScript.isMusicOn);

		sound.Tap();
		Assert.Equal(Color.red, Colour(sound));
		Assert.False(GameDataScript.isSoundOn);
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		sound.Tap();
		Assert.Equal(Color.white, Colour(sound));
		Assert.True(GameDataScript.isSoundOn);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));

		// Music flips from 0 to 1 and turns white, while the sound button keeps its colour.
		music.Tap();
		Assert.Equal(Color.white, Colour(music));
		Assert.True(GameDataScript.isMusicOn);
		Assert.Equal(1, PlayerPrefs.GetInt("Music"));
		Assert.Equal(Color.white, Colour(sound));
	}

	[Fact]
	public void TapAfterOnDisableChangesNothing()
	{
		PlayerPrefs.SetInt("Sound", 1);
		tk2dUIItem sound = Button("buttons_sound", "soundItem");
		// OnDisable goes to the parent, which holds SoundMusicButtons.
		sound.transform.parent.gameObject.SendMessage("OnDisable");

		sound.Tap();

		Assert.Equal(Color.white, Colour(sound));
		Assert.True(GameDataScript.isSoundOn);
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void SoundEffectFollowsTheSoundFlagUnlessPaused()
	{
		GameObject effect = Add("effect", null, default);
		AudioSource audio = effect.AddComponent<AudioSource>();
		effect.AddComponent<SoundEffectsScript>();
		audio.Play();

		GameDataScript.isSoundOn = false;
		effect.SendMessage("Update");
		Assert.False(audio.isPlaying);

		GameDataScript.isSoundOn = true;
		effect.SendMessage("Update");
		Assert.True(audio.isPlaying);

		GameDataScript.isGamePaused = true;
		GameDataScript.isSoundOn = false;
		effect.SendMessage("Update");
		// The pause flag is cleared before the assert, so a failure does not leave it set for
		// later tests.
		GameDataScript.isGamePaused = false;
		Assert.True(audio.isPlaying);
	}
}
