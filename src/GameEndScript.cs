using UnityEngine;

public class GameEndScript : MonoBehaviour {
	public static int playerdie;
	public static bool anubiSoundoff;
	public static bool gameEnd;

	// Each race counts from 0 again.
	void Start () {
		playerdie = 0;
		gameEnd = false;
	}
}
