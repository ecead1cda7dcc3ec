/*
 * Moves the player's car along z and checks what the race does with its distance: the distance and
 * best labels, the saved best for each level, achievement unlocks and level-cleared banners at
 * distance marks, timed flyovers in the desert and beach scenes, and how the record is stored.
 * Drive holds the pedal until the car is past a z value. Place jumps the car without driving, so a
 * mark only counts if a later frame sees the car past it.
 */
using UnityEngine;
using Xunit;

public class DistanceTests : Play {
	[Fact]
	public void DistanceBestAndCoins () {
		// A saved desert best of 100 should show on the best label until the car passes it.
		PlayerPrefs.SetFloat ("DesertDistance", 100);
		Race ("DesertScene");
		Run (1);
		PauseScript pause = Find<PauseScript> ("Pause");
		Assert.Equal ("100", pause.HighScore.text);
		Car ().GetComponent<GameData> ().localcoins = 7;
		Drive (50);
		Assert.Equal (pause.presentDistance.ToString (), pause.DistanceText.text);
		Assert.Equal ("100", pause.HighScore.text);
		// At 150 the car is past the saved 100, so the best label is expected to follow the live
		// distance.
		Drive (150);
		Assert.Equal (pause.DistanceText.text, pause.HighScore.text);
		Assert.Equal ("7", pause.Coinstats.text);
	}

	[Fact]
	public void FrozenWhileNotPastGobaldistance () {
		Race ("DesertScene");
		Run (1);
		Drive (50);
		string shown = Find<PauseScript> ("Pause").DistanceText.text;
		// Raising Gobaldistance to 1000 is expected to freeze the label: driving on to 100 stays
		// below 1000, so the text must not change.
		Find<Accel> ("accel").Gobaldistance = 1000;
		Drive (100);
		Assert.Equal (shown, Find<PauseScript> ("Pause").DistanceText.text);
	}

	[Theory]
	[InlineData (0f, true)]
	[InlineData (2000f, false)]
	public void AchievementOnlyWhileBeatingTheBest (float best, bool unlocked) {
		PlayerPrefs.SetFloat ("JungleDistance", best);
		Race ("JungleScene");
		Run (1);
		Place (1000);
		Run (1);
		Assert.Equal (unlocked, SA_Singleton<GooglePlayManager>.Instance.unlocked.Contains ("ACHIEVEMENT_ID_DISTANCE_1000"));
	}

	[Fact]
	public void LevelClearedEveryFiveHundred () {
		Race ("SnowScene");
		Run (1);
		PauseScript pause = Find<PauseScript> ("Pause");
		Animator driver = Car ().transform.GetChild (0).GetComponent<Animator> ();
		Place (500);
		Run (1);
		Assert.True (driver.GetBool ("happy"));
		Assert.True (Find<AudioSource> ("ClapsSound").isPlaying);
		Assert.Equal ("Level 1 Completed", pause.LevelCleared.GetComponent<UILabel> ().text);
		// The banner should slide in until x is near 0, then out past 200. RunUntil gives up after
		// 3000 frames, so the assert that follows catches a banner that never leaves.
		RunUntil (() => pause.LevelCleared.transform.position.x < 0.1f);
		RunUntil (() => pause.LevelCleared.transform.position.x > 200);
		Assert.True (pause.LevelCleared.transform.position.x > 200);
		// Two more seconds at 30 frames each, after which the driver's happy flag is expected to
		// be cleared.
		Run (60);
		Assert.False (driver.GetBool ("happy"));
	}

	[Fact]
	public void MarksCountWhenAFrameStepsOverThem () {
		Race ("DesertScene");
		Run (1);
		// Jumping from 998 to 1002 means no frame sees exactly 1000, so the mark must still count
		// when it is crossed between frames.
		Place (998);
		Run (1);
		Place (1002);
		Run (1);
		Assert.Contains ("ACHIEVEMENT_ID_DISTANCE_1000", SA_Singleton<GooglePlayManager>.Instance.unlocked);
		Assert.Equal ("Level 1 Completed", Find<PauseScript> ("Pause").LevelCleared.GetComponent<UILabel> ().text);
		Assert.True (GameObject.Find ("BI_PLANE").activeSelf);
		Place (1198);
		Run (1);
		Place (1202);
		Run (1);
		Assert.True (GameObject.Find ("AirShip").activeSelf);
	}

	[Fact]
	public void DesertFlyovers () {
		Race ("DesertScene");
		GameObject airship = GameObject.Find ("AirShip"), biplane = GameObject.Find ("BI_PLANE");
		Run (1);
		Place (250);
		Run (1);
		Assert.True (biplane.activeSelf);
		Assert.False (airship.activeSelf);
		// Five seconds at 1/30 s per frame plus 5 spare frames, after which the biplane is
		// expected to be gone.
		Run (5 * 30 + 5);
		Assert.False (biplane.activeSelf);
		Place (300);
		Run (1);
		Assert.True (airship.activeSelf);
		// Fifteen seconds plus 5 spare frames for the airship to leave.
		Run (15 * 30 + 5);
		Assert.False (airship.activeSelf);
	}

	[Fact]
	public void BeachSurferFallsAfterFifteenSeconds () {
		Race ("BeachScene");
		GameObject surfer = GameObject.Find ("Suffer"), fall = GameObject.Find ("SufferDie");
		Run (1);
		Assert.False (fall.activeSelf);
		Place (250);
		Run (1);
		Assert.True (surfer.activeSelf);
		Run (15 * 30 + 5);
		Assert.False (surfer.activeSelf);
		Assert.True (fall.activeSelf);
	}

	[Fact]
	public void StoreHighScoreSavesTheRecordInBothStoresAndNeverLowersIt () {
		PlayerPrefs.SetString ("CardBoardGameData", "{\"coins\":5}");
		Race ("SewerScene");
		Run (1);
		// The second pass, at 300, checks that a lower distance leaves 400 in both the float pref
		// and the JSON string, and that the JSON keeps its existing coins field.
		foreach (float z in new float[] { 400, 300 }) {
			Place (z);
			Run (1);
			Find<PauseScript> ("Pause").StoreHighScore ();
			Assert.Equal (400, PlayerPrefs.GetFloat ("SewerDistance"));
			Assert.Equal ("{\"coins\":5,\"SewerSetDistance\":400}", PlayerPrefs.GetString ("CardBoardGameData"));
		}
	}
}
