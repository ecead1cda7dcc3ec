/*
 * Opens the main menu and calls its buttons directly: multiplayer with and without a network, the
 * rewarded video under a finished or a skipped ad, and the opening cut scene's timing and volume
 * from saved prefs. Level loads are expected on the next stepped frame, so each check of
 * loadedLevelName comes after a Run.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class MenuTests : Play {
	[Fact]
	public void OnlineMultiplayerLoadsTheRace () {
		Scenes.Open ("MainMenu");
		Run (1);
		// Play's constructor leaves the network NotReachable, so this switches to a reachable
		// network before pressing the button.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		Find<multiplayerScript> ("MultiplayerButton").Multiplayer ();
		Assert.True (multiplayerScript.MultiPlayer);
		Assert.Equal (1, PlayerPrefs.GetInt ("multiplayer"));
		Assert.Equal (Vector3.zero, Find<BoxCollider> ("play").size);
		Run (1);
		Assert.Equal ("DesertScene", Application.loadedLevelName);
	}

	[Fact]
	public void OfflineShowsTheConnectionPanelAndOkGoesBack () {
		Scenes.Open ("MainMenu");
		Run (1);
		multiplayerScript multi = Find<multiplayerScript> ("MultiplayerButton");
		multi.Multiplayer ();
		Assert.True (multi.connectionpanel.activeSelf);
		Assert.False (multi.SharePanel.activeSelf);
		multi.OKinconnection ();
		Assert.False (multi.connectionpanel.activeSelf);
		Assert.True (multi.SharePanel.activeSelf);
		Run (1);
		Assert.Equal ("MainMenu", Application.loadedLevelName);
	}

	[Theory]
	[InlineData (ShowResult.Finished, 600)]
	[InlineData (ShowResult.Skipped, 100)]
	public void RewardedVideoPaysOnlyWhenFinished (ShowResult outcome, int coins) {
		PlayerPrefs.SetInt ("coins", 100);
		Advertisement.isSupported = true;
		Advertisement.outcome = outcome;
		Scenes.Open ("MainMenu");
		Run (1);
		GameObject.Find ("RewardedVideoButton").SendMessage ("OnClick", null);
		Assert.Equal (coins, PlayerPrefs.GetInt ("coins"));
		Assert.Equal (coins.ToString (), Find<UILabel> ("TotalCoinsLabel").text);
	}

	[Fact]
	public void CutSceneSoundThenMenu () {
		PlayerPrefs.SetFloat ("sfx", 0.4f);
		Scenes.Open ("MainMenu");
		CutScript cut = Find<CutScript> ("CutScene");
		Run (1);
		Assert.Equal (0.4f, cut.audio.volume);
		Assert.False (cut.audio.mute);
		Assert.False (cut.audio.isPlaying);
		// The sound is expected to start after about one second (31 frames at 1/30 s). Two seconds
		// later the CutScene object can no longer be found, while cut.cutScene is active.
		Run (31);
		Assert.True (cut.audio.isPlaying);
		Run (60);
		Assert.True (cut.cutScene.activeSelf);
		Assert.Null (GameObject.Find ("CutScene"));
	}

	[Fact]
	public void CutSceneWithoutSfxIsSilentAndSoundOffMutes () {
		// No sfx pref is set here, so the volume is expected to be 0, and soundOff should also
		// mute the source.
		PlayerPrefs.SetInt ("soundOff", 1);
		Scenes.Open ("MainMenu");
		Run (1);
		AudioSource sound = Find<AudioSource> ("CutScene");
		Assert.Equal (0, sound.volume);
		Assert.True (sound.mute);
	}
}
