/*
 * Stores the Photon room's player count when its object wakes.
 */
using UnityEngine;

public class OnAwakeUsePhotonView : MonoBehaviour {
	public static int NumberofPlayers;

	void Awake () {
		NumberofPlayers = PhotonNetwork.playerList.Length;
	}
}
