/*
 * Loads the race scene named in RaceScene when PlayCar is called.
 */
using UnityEngine;

public class UISettigs : MonoBehaviour {
	public string RaceScene;

	public void PlayCar () {
		Application.LoadLevel (RaceScene);
	}
}
