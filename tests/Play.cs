using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from a fresh host: no prefs, no sign-in, no room, no network, nothing bought.
public class Play {
	public Play () {
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1;
		Instantiateingcars.CarIndex = 0;
		Application.internetReachability = NetworkReachability.NotReachable;
		PhotonNetwork.playerList = new PhotonPlayer[0];
		PhotonNetwork.player = new PhotonPlayer ();
		PhotonNetwork.connectionStateDetailed = PeerState.Disconnected;
		PhotonNetwork.room = null;
		GooglePlayConnection.State = GPConnectionState.STATE_DISCONNECTED;
		SA_Singleton<GooglePlayManager>.Instance.unlocked.Clear ();
		SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory = new PurchaseInventory ();
		Advertisement.isSupported = false;
		Advertisement.outcome = ShowResult.Finished;
	}

	// The menu, then the race scene built but not yet woken, as after pressing play.
	protected void Race (string level) {
		Scenes.Open ("MainMenu");
		Run (1);
		Application.LoadLevel (level);
		Run (1);
	}

	// Joined as the room's first player, whose car Photon has made.
	protected void TwoPlayerRace () {
		Race ("DesertScene");
		multiplayerScript.MultiPlayer = true;
		PhotonNetwork.player = new PhotonPlayer { ID = 1, name = "Ann" };
		PhotonNetwork.playerList = new PhotonPlayer[] { PhotonNetwork.player };
		PhotonNetwork.connectionStateDetailed = PeerState.Joined;
		PhotonNetwork.room = new Room { maxPlayers = 2 };
		Find<SelectedCars> ("SelectedCars").UserSelectedCar [0].SetActive (true);
	}

	protected void Run (int frames) {
		for (int i = 0; i < frames; i++)
			Scenes.Step (1 / 30f);
	}

	// Holds the accel pedal until the car has passed z.
	protected void Drive (float z) {
		Find<Accel> ("accel").SetAccel ();
		RunUntil (() => Car ().transform.position.z >= z);
	}

	protected void RunUntil (System.Func<bool> done) {
		for (int i = 0; i < 3000 && !done (); i++)
			Run (1);
	}

	protected GameObject Car () {
		return GameObject.FindGameObjectWithTag ("Player");
	}

	protected void Place (float z) {
		Car ().transform.position = new Vector3 (0, 0, z);
	}

	protected T Find<T> (string name) where T : Component {
		return GameObject.Find (name).GetComponent<T> ();
	}
}
