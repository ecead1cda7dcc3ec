using UnityEngine;

public class GameData : MonoBehaviour {
	// The coins picked up in this run.
	public int localcoins;
}
