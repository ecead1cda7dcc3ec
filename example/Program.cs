/*
 * Runs the game without a player through Scenes, where each Run is one 1/30 s frame and clock sums
 * those frames, so every line Say prints carries simulated seconds. Watch keeps the last line
 * printed for each screen part in shown and stays silent while that line repeats. A first
 * argument, if given, replaces the race scene that play loads.
 */
using UnityEngine;

// Starts at the menu, lets the intro run, presses play, holds the accel pedal and drives until the
// battery is empty and the resume panel shows, printing what the screen shows as it changes.
public class Program {
	const float Frame = 1 / 30f;
	static float clock;
	static System.Collections.Generic.Dictionary<string, string> shown = new System.Collections.Generic.Dictionary<string, string> ();

	public static int Main (string[] args) {
		if (args.Length > 0)
			Scenes.RaceScene = args [0];
		Scenes.Open ("MainMenu");
		Say ("main menu: intro cut scene playing");
		while (GameObject.Find ("CutScene") != null)
			Run ();
		Say ("intro over: menu shown; pressing play");
		GameObject.Find ("UIController").GetComponent<UISettigs> ().PlayCar ();
		// The first frame carries out the load PlayCar queued and builds the race; the second
		// wakes the race's scripts before they are looked up.
		Run ();
		Run ();
		Accel accel = GameObject.Find ("accel").GetComponent<Accel> ();
		PauseScript pause = GameObject.Find ("Pause").GetComponent<PauseScript> ();
		Say (Application.loadedLevelName + " loaded; race started: " + WaitingforPlayer.RaceStarted + "; best " + pause.HighScore.text + "; holding the accel pedal");
		accel.SetAccel ();
		int hundreds = 0;
		// The 600 s cap ends the drive if the resume panel never shows.
		while (!accel.ResumeGamePanel.activeSelf && clock < 600) {
			Run ();
			float distance = pause.presentDistance;
			// Prints once per 100 crossed: from hundreds 0, a distance of 230 prints and sets
			// hundreds to 2, so the next print waits for 300.
			if (distance >= (hundreds + 1) * 100) {
				hundreds = (int)(distance / 100);
				Say ("distance " + pause.DistanceText.text + ", best " + pause.HighScore.text + ", battery " + accel.fuel.value.ToString ("0.00"));
			}
			Watch ("battery", "battery bar " + Colour (accel.fuelbar.color) + (accel.fuelwaring.activeSelf ? ", low battery warning" : ""));
			// The race build parks LevelCleared at x 1000, so an x under 200 counts as the banner
			// being shown.
			Watch ("banner", pause.LevelCleared.transform.position.x < 200 ? "banner: " + pause.LevelCleared.GetComponent<UILabel> ().text : "no banner");
			Watch ("sky", "in the sky: " + Flying ("AirShip") + Flying ("BI_PLANE") + Flying ("Suffer") + Flying ("SufferDie"));
			Watch ("pedal", accel.accel ? "pedal held" : "pedal let go");
		}
		Say ("resume panel shown: " + accel.ResumeGamePanel.activeSelf + "; distance " + pause.DistanceText.text + ", best saved " + PlayerPrefs.GetFloat (Application.loadedLevelName.Replace ("Scene", "Distance")) + "; game data " + PlayerPrefs.GetString ("CardBoardGameData"));
		return 0;
	}

	static void Run () {
		Scenes.Step (Frame);
		clock += Frame;
	}

	static void Say (string line) {
		System.Console.WriteLine ("[" + clock.ToString ("0.0") + "s] " + line);
	}

	// Prints a line when what a part of the screen shows differs from the last frame's.
	static void Watch (string part, string line) {
		if (shown.ContainsKey (part) && shown [part] == line)
			return;
		Say (line);
		shown [part] = line;
	}

	static string Colour (Color c) {
		return c.Equals (Color.red) ? "red" : c.Equals (Color.yellow) ? "yellow" : "green";
	}

	static string Flying (string name) {
		GameObject go = GameObject.Find (name);
		return go != null ? name + " " : "";
	}
}
