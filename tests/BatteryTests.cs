/*
 * Builds a race scene through the Play base, steps frames, and sets Accel's fields or calls its
 * pedal methods between steps, checking the battery, the bar colours, the resume panel, the stat
 * screen, banners and the pedal sounds. Saved values and purchases a test depends on are set
 * before the race is built. Objects are looked up by name after the first frame, and again after a
 * restart.
 */
using UnityEngine;
using Xunit;

public class BatteryTests : Play {
	[Fact]
	public void EmptyBatteryStopsTheCarAndShowsTheResumePanel () {
		Instantiateingcars.CarIndex = 1;
		// BatteryPower is expected to start at the 0.5 saved under BatterySlide2 when CarIndex is
		// 1.
		PlayerPrefs.SetFloat ("BatterySlide2", 0.5f);
		Race ("DesertScene");
		Run (1);
		Accel accel = Find<Accel> ("accel");
		Assert.Equal (0.5f, accel.BatteryPower);
		Drive (100);
		RunUntil (() => accel.ResumeGamePanel.activeSelf);
		Assert.True (accel.ResumeGamePanel.activeSelf);
		Assert.False (accel.GetComponent<BoxCollider> ().enabled);
		Assert.False (accel.brake.GetComponent<BoxCollider> ().enabled);
		Assert.False (accel.uiobject.activeSelf);
		// A timeScale of 0 also stops Scenes.Step from changing the car's speed and makes every
		// later Frame's deltaTime 0.
		Assert.Equal (0, Time.timeScale);
		// The key is the scene name with Scene replaced by Distance, the same way Program builds
		// it.
		Assert.Equal (Find<PauseScript> ("Pause").presentDistance, PlayerPrefs.GetFloat ("DesertDistance"));
		Assert.Equal (0, Find<AndroidAdMobBannerInterstitial> ("Ads").bannersShown);
	}

	[Fact]
	public void DrainsOnlyWhileTheCameraIsOn () {
		Race ("DesertScene");
		Run (1);
		Accel accel = Find<Accel> ("accel");
		accel.mainCamera.enabled = false;
		float before = accel.fuel.value;
		Run (30);
		Assert.Equal (before, accel.fuel.value);
	}

	[Fact]
	public void YellowUnderSevenTenthsRedWithWarningUnderAQuarter () {
		Race ("DesertScene");
		Run (1);
		Accel accel = Find<Accel> ("accel");
		accel.deser = 0.62f;
		Run (1);
		Assert.Equal (Color.yellow, accel.fuelbar.color);
		Assert.False (accel.fuelwaring.activeSelf);
		accel.deser = 1.53f;
		Run (1);
		Assert.Equal (Color.red, accel.fuelbar.color);
		Assert.True (accel.fuelwaring.activeSelf);
		Assert.True (accel.lowbattery.audio.isPlaying);
	}

	[Theory]
	[InlineData (false, 1)]
	[InlineData (true, 0)]
	public void ALaterStopShowsTheStatScreenAndABannerUnlessAdsAreRemoved (bool removeAds, int banners) {
		if (removeAds)
			SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.BuyForTest ("remove_ads");
		Race ("DesertScene");
		Run (1);
		Accel accel = Find<Accel> ("accel");
		accel.deser = 2;
		Run (1);
		Assert.True (accel.ResumeGamePanel.activeSelf);
		Assert.False (accel.statscreen.activeSelf);
		accel.dontenter = false;
		Run (1);
		Assert.True (accel.statscreen.activeSelf);
		Assert.Equal (banners, Find<AndroidAdMobBannerInterstitial> ("Ads").bannersShown);
	}

	[Fact]
	public void ARestartedRaceShowsTheResumePanelAgain () {
		Race ("DesertScene");
		Run (1);
		Find<Accel> ("accel").deser = 2;
		Run (1);
		Find<PauseScript> ("Pause").Restart ();
		Run (2);
		Accel accel = Find<Accel> ("accel");
		accel.deser = 2;
		Run (1);
		Assert.True (accel.ResumeGamePanel.activeSelf);
		Assert.False (accel.statscreen.activeSelf);
	}

	[Fact]
	public void FuelIsHiddenInMultiplayer () {
		TwoPlayerRace ();
		Run (1);
		Accel accel = Find<Accel> ("accel");
		Assert.False (accel.fuel.gameObject.activeSelf);
		Assert.False (accel.fuelwaring.activeSelf);
	}

	[Fact]
	public void Pedals () {
		Race ("DesertScene");
		Run (1);
		Accel accel = Find<Accel> ("accel");
		AudioSource engine = Find<AudioSource> ("CarEngineSound1");
		accel.SetAccel ();
		Run (90);
		Assert.True (engine.isPlaying);
		Assert.Equal (1f, engine.volume, 2);
		Assert.Equal (2f, engine.pitch, 1);
		// 360 minus 2.5 radians in degrees is about 216.76, the needle's z angle after wrapping
		// into 0 to 360, checked to one decimal place.
		Assert.Equal (360 - 2.5f * 57.29578f, accel.SpeedMeter.transform.localEulerAngles.z, 1);
		accel.StopCar ();
		Run (1);
		Assert.True (Find<AudioSource> ("Motoroffload").isPlaying);
		accel.SetBack ();
		Assert.False (Find<AudioSource> ("Car Brake").isPlaying);
		accel.GroundCheck (true);
		accel.SetBack ();
		Assert.True (Find<AudioSource> ("Car Brake").isPlaying);
		float z = Car ().transform.position.z;
		Run (1);
		// Mathf.Round rounds halves to even, so a z of 12.5 is expected as 12.
		Assert.Equal (Mathf.Round (z), accel.Gobaldistance);
		// Child 0 is Driver, the first child Scenes.Car adds to each car.
		Animator driver = Car ().transform.GetChild (0).GetComponent<Animator> ();
		Assert.False (driver.GetBool ("reverse"));
		Run (15);
		Assert.True (driver.GetBool ("reverse"));
		accel.StopCar ();
		Run (1);
		Assert.False (driver.GetBool ("reverse"));
	}
}
