/*
 * Each frame, publishes the car's GameObject and rounded z position through static fields. When
 * signed in to Google Play, it labels the player with their name, or the first listed player's
 * name in a two-player Photon room.
 */
using UnityEngine;

public class PlayerDistance : MonoBehaviour {

    public static float player_distance;
    public static GameObject PlayerCar;
    public static GameObject Camera3;
    public UILabel PlayerName;
    // Use this for initialization
	void Start () {
        // Statics outlive scene loads, so they are cleared here until the first Update.
        player_distance = 0f;
        PlayerCar = null;
    }
	
	// Update is called once per frame
	void Update ()
    {

        if (GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED)
        {
            PlayerName.text = SA_Singleton<GooglePlayManager>.Instance.player.name;
            if (PhotonNetwork.playerList.Length == 2)
            {
                PlayerName.text = PhotonNetwork.playerList[0].name;
            }
            if (SA_Singleton<GooglePlayManager>.Instance.player.icon != null)
            {
                
            }
        }
        
        PlayerCar = this.gameObject;
        player_distance = Mathf.Round(transform.position.z);
    }
}
