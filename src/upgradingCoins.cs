/*
 * Parses the saved game data string into a shared JSONObject on wake.
 */
using UnityEngine;

public class upgradingCoins : MonoBehaviour {
	public static JSONObject SavingData;

	void Awake () {
		SavingData = new JSONObject (PlayerPrefs.GetString ("CardBoardGameData"));
	}
}
