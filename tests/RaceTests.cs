/*
 * Checks how a race starts. A single player starts at once. A two-player room waits until a second
 * car appears or, after a minute, a bot fills in. The tests also check the chosen car, the
 * volumes, the name label, the published distance and the camera's follow distance. TwoPlayerRace
 * from Play fakes a joined Photon room that holds one player with car 0 active.
 */
using UnityEngine;
using Xunit;

public class RaceTests : Play {
	[Fact]
	public void SinglePlayerStartsAtOnce () {
		Race ("DesertScene");
		WaitingforPlayer waiting = Find<WaitingforPlayer> ("Waiting");
		Run (1);
		Assert.True (WaitingforPlayer.RaceStarted);
		Assert.True (waiting.camera1.activeSelf);
		Assert.False (waiting.camera.activeSelf);
		Assert.False (waiting.waitingbar.activeSelf);
		Assert.True (waiting.fuellow.activeSelf);
		Assert.False (waiting.enabled);
	}

	[Fact]
	public void SecondPlayerStartsTheRace () {
		TwoPlayerRace ();
		WaitingforPlayer waiting = Find<WaitingforPlayer> ("Waiting");
		// After one second alone, the wait label should read 1, the waiting bar should have moved
		// right and the race should not have started.
		Run (30);
		Assert.Equal ("Wait : 1", waiting.waiting.text);
		Assert.True (waiting.playerwait.transform.localPosition.x > 0);
		Assert.False (WaitingforPlayer.RaceStarted);
		// Adding a second player to the list and activating car 1 stands for the second player
		// joining.
		PhotonNetwork.playerList = new PhotonPlayer[] { PhotonNetwork.player, new PhotonPlayer { ID = 2, name = "Bob" } };
		Find<SelectedCars> ("SelectedCars").UserSelectedCar [1].SetActive (true);
		Run (2);
		Assert.True (WaitingforPlayer.RaceStarted);
		Assert.True (waiting.camera1.activeSelf);
		Assert.False (waiting.enabled);
	}

	[Fact]
	public void ABotJoinsAfterAMinute () {
		TwoPlayerRace ();
		WaitingforPlayer waiting = Find<WaitingforPlayer> ("Waiting");
		// Sixty seconds at 30 frames each. The active bot car should carry a name from
		// OpponentNames, and the room's max players should drop to 1.
		Run (60 * 30);
		GameObject bot = System.Array.Find (waiting.OpponentCars, car => car.activeSelf);
		Assert.Contains (bot.transform.FindChild ("UI Root").GetChild (0).GetComponent<UILabel> ().text, waiting.OpponentNames);
		Assert.Equal (1, PhotonNetwork.room.maxPlayers);
		Assert.True (WaitingforPlayer.isbot && WaitingforPlayer.RaceStarted);
		Assert.False (waiting.controlobjects.activeSelf);
	}

	[Fact]
	public void PickedCarAndVolumes () {
		// Car index 2 should activate UserSelectedCar[2] instead of the default 0.
		Instantiateingcars.CarIndex = 2;
		PlayerPrefs.SetFloat ("volume", 0.5f);
		PlayerPrefs.SetFloat ("sfx", 0.7f);
		Race ("DesertScene");
		Run (1);
		SelectedCars selected = Find<SelectedCars> ("SelectedCars");
		Assert.True (selected.UserSelectedCar [2].activeSelf);
		Assert.False (selected.UserSelectedCar [0].activeSelf);
		Assert.Equal (0.5f, Find<AudioSource> ("Music").volume);
		// A seventh of sfx, then one frame of Accel's idle ramp toward 0.15.
		Assert.Equal (0.1f + 1 / 30f, Find<AudioSource> ("CarEngineSound1").volume, 3);
		Assert.Equal (0.7f, Find<AudioSource> ("Car Brake").volume);
	}

	[Fact]
	public void NameLabelAndPublishedDistance () {
		GooglePlayConnection.State = GPConnectionState.STATE_CONNECTED;
		SA_Singleton<GooglePlayManager>.Instance.player.name = "Ann";
		Race ("DesertScene");
		Run (1);
		PlayerDistance car = Car ().GetComponent<PlayerDistance> ();
		Assert.Equal ("Ann", car.PlayerName.text);
		// With Bob listed before Ann, the label is expected to switch to Bob after the next frame.
		PhotonNetwork.playerList = new PhotonPlayer[] { new PhotonPlayer { name = "Bob" }, new PhotonPlayer { name = "Ann" } };
		// The published distance is expected to be 123.4 rounded down to 123.
		Place (123.4f);
		Run (1);
		Assert.Equal ("Bob", car.PlayerName.text);
		Assert.Equal (123, PlayerDistance.player_distance);
		Assert.Same (car.gameObject, PlayerDistance.PlayerCar);
	}

	[Fact]
	public void CameraEasesOutWhileAcceleratingAndInAtTheEnd () {
		Race ("DesertScene");
		Run (1);
		CarSmoothFollow follow = GameObject.Find ("RaceCamera").GetComponent<CarSmoothFollow> ();
		Find<Accel> ("accel").SetAccel ();
		// Two seconds of acceleration should widen the follow distance to 9.5 with the camera
		// behind the car. Half a second after stopping it should ease to 9, and after the game
		// ends it should ease to 4.
		Run (60);
		Assert.Equal (9.5f, follow.distance, 1);
		Assert.True (follow.transform.position.z < Car ().transform.position.z);
		Find<Accel> ("accel").StopCar ();
		Run (15);
		Assert.Equal (9f, follow.distance, 1);
		GameEndScript.gameEnd = true;
		Run (30);
		Assert.Equal (4f, follow.distance, 1);
	}
}
