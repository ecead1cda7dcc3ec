/*
 * Handles the mode-selection screen. It resets the multiplayer flag on load and starts a
 * multiplayer game only when carrier data or a local network is reachable; otherwise it shows the
 * connection panel. OKinconnection returns to the share panel.
 */
using UnityEngine;

public class multiplayerScript : MonoBehaviour {


    public GameObject SharePanel;
    public GameObject connectionpanel;
    public GameObject ModePanel;
    public static bool MultiPlayer;
    BoxCollider playButton;
    public PlayerPrefs multiplayer;
    private string roomName = "myRoom";
    void Start () {
        MultiPlayer = false;
        PlayerPrefs.SetInt("multiplayer", 0);

        playButton = GameObject.Find("play").GetComponent<BoxCollider>();
    }
	
	
	 

    public void Multiplayer()
    {
        if (Application.internetReachability != NetworkReachability.ReachableViaCarrierDataNetwork && Application.internetReachability != NetworkReachability.ReachableViaLocalAreaNetwork)
        {
            


            print("please check your internet connection");
            connectionpanel.SetActive(true);
            SharePanel.SetActive(false);
        }
        else
        { 
            SharePanel.SetActive(false);
            GameObject.Find("UIController").GetComponent<UISettigs>().PlayCar();
            MultiPlayer = true;
            PlayerPrefs.SetInt("multiplayer", 1);
            // Shrinking the play button's collider to zero keeps it from taking further clicks.
            playButton.size = Vector3.zero;
        }
    }   
    public void OKinconnection()
    {
        connectionpanel.SetActive(false);
        SharePanel.SetActive(true);
    }
}
