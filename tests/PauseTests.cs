/*
 * Calls the pause screen's handlers directly on PauseScript: pausing when the app is suspended,
 * quit and resume, restart and go to menu, and the music and sound switches. Each test checks the
 * time scale, which objects and audio sources are switched off and back on, and that the switch
 * states are saved in PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class PauseTests : Play {
	[Fact]
	public void PauseQuitAndResume () {
		Race ("DesertScene");
		Run (1);
		PauseScript pause = Find<PauseScript> ("Pause");
		AudioSource cameraMusic = pause.mainCamera.transform.GetChild (0).GetComponent<AudioSource> ();
		// Suspending should freeze time at 0, hide the pause object and the accel controls,
		// silence the camera music and put the panel at y 0.
		pause.OnApplicationPause (true);
		Assert.Equal (0, Time.timeScale);
		Assert.False (pause.gameObject.activeSelf);
		Assert.False (pause.accel.activeSelf);
		Assert.False (cameraMusic.enabled);
		Assert.Equal (0, pause.Pausepanel.transform.position.y);
		pause.Quit ();
		Assert.True (pause.quitpanel.activeSelf);
		Assert.False (pause.Pausepanel.activeSelf);
		pause.Resume ();
		Assert.Equal (1, Time.timeScale);
		Assert.True (pause.gameObject.activeSelf);
		Assert.True (pause.accel.activeSelf);
		Assert.True (cameraMusic.enabled);
		Assert.False (pause.quitpanel.activeSelf);
	}

	[Fact]
	public void ResumeKeepsASavedMute () {
		// With sound saved as off, resuming must not enable the camera and sound-object audio
		// again.
		PlayerPrefs.SetInt ("soundOff", 1);
		Race ("DesertScene");
		Run (1);
		PauseScript pause = Find<PauseScript> ("Pause");
		pause.Pause ();
		pause.Resume ();
		Assert.False (pause.mainCamera.transform.GetChild (1).GetComponent<AudioSource> ().enabled);
		Assert.False (pause.soundObject.transform.GetChild (0).GetComponent<AudioSource> ().enabled);
	}

	[Theory]
	[InlineData ("Restart", "JungleScene")]
	[InlineData ("GotoMenu", "MainMenu")]
	public void LeavingSetsTimeBackAndLoadsTheLevel (string button, string level) {
		Race ("JungleScene");
		Run (1);
		PauseScript pause = Find<PauseScript> ("Pause");
		pause.Pause ();
		// SendMessage picks the method by the button's name, so one theory covers both exits. The
		// time scale must already be back at 1 before the level loads on the next frame.
		pause.gameObject.SendMessage (button, null);
		Assert.Equal (1, Time.timeScale);
		Run (1);
		Assert.Equal (level, Application.loadedLevelName);
	}

	[Fact]
	public void SoundAndMusicSwitchesAreSaved () {
		PlayerPrefs.SetInt ("musicOff", 1);
		Race ("DesertScene");
		Run (1);
		PauseScript pause = Find<PauseScript> ("Pause");
		AudioSource music = pause.musicObject.audio, brake = Find<AudioSource> ("Car Brake");
		Assert.True (music.mute);
		pause.Music ();
		Assert.False (music.mute);
		Assert.Equal (0, PlayerPrefs.GetInt ("musicOff"));
		pause.Sound ();
		Assert.False (brake.enabled);
		Assert.True (GameEndScript.anubiSoundoff);
		Assert.Equal (1, PlayerPrefs.GetInt ("soundOff"));
		// A second press toggles sound back on, enabling the brake again and saving 0.
		pause.Sound ();
		Assert.True (brake.enabled);
		Assert.Equal (0, PlayerPrefs.GetInt ("soundOff"));
	}
}
