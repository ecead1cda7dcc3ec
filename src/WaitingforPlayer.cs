/*
 * Holds the race until it can start. In multiplayer it waits for a second player; the room's first
 * player who has joined gets a bot opponent after about 60 seconds instead. Single player starts
 * at once. Every start path sets RaceStarted, swaps camera for camera1 and disables this component
 * so Update stops.
 */
using UnityEngine;

public class WaitingforPlayer : MonoBehaviour {
    public float waitingtime=0f;
    public UILabel waiting;
    public GameObject playerwait;
    public GameObject uiobjects;
    public GameObject fuellow;
    public GameObject waitingbar;
    public GameObject camera,camera1,controlobjects;
    public GameObject[] OpponentCars;
    public string[] OpponentNames;

    /// <summary>
    /// Statics outlive scene loads, which is why Start resets both flags.
    /// </summary>
    public static bool isbot;

    public static bool RaceStarted;
	void Start () {
        isbot=false;
        RaceStarted = false;
	}
	
	// Update is called once per frame
	void Update () {

        if (multiplayerScript.MultiPlayer)
        {
            waitingbar.SetActive(false);
            fuellow.SetActive(false);

            if (OnAwakeUsePhotonView.NumberofPlayers == 2)
            {
                RaceStarted = true;
                fuellow.SetActive(true);
                waitingbar.SetActive(false);
                camera.SetActive(false);
                camera1.SetActive(true);
                this.GetComponent<WaitingforPlayer>().enabled = false;
            }
            else
            {
                if (PhotonNetwork.player.ID == 1 && PhotonNetwork.connectionStateDetailed == PeerState.Joined)
                {
                    waitingbar.SetActive(true);
                    fuellow.SetActive(false);
                    waitingtime = waitingtime + Time.deltaTime;
                    waiting.text = "Wait : " + Mathf.Round(waitingtime);
                    // Rounding fires this once waitingtime reaches 59.5 seconds.
                    if (Mathf.Round(waitingtime) >= 60)
                    {
                        // Random.Range with ints excludes the upper bound, so the index always
                        // lies within the array.
                        int CarIndex = Random.Range(0, OpponentCars.Length);
                        GameObject canvas = OpponentCars[CarIndex].transform.FindChild("UI Root").gameObject;
                        int Botnameindex = Random.Range(0, OpponentNames.Length);
                        canvas.transform.GetChild(0).gameObject.GetComponent<UILabel>().text = OpponentNames[Botnameindex];
                        OpponentCars[CarIndex].SetActive(true);
                        // Caps the Photon room at one player so no one joins once the bot is
                        // racing.
                        PhotonNetwork.room.maxPlayers = 1;
                        isbot = true;
                        fuellow.SetActive(true);
                        RaceStarted = true;
                        waitingbar.SetActive(false);
                        camera.SetActive(false);
                        camera1.SetActive(true);
                        controlobjects.SetActive(false);
                        this.GetComponent<WaitingforPlayer>().enabled = false;
                    }
                    // The progress marker's x is waitingtime / 58, so at the 59.5-second cutoff it
                    // sits at about 1.03.
                    playerwait.transform.localPosition = new Vector3(waitingtime / 58, playerwait.transform.localPosition.y, playerwait.transform.localPosition.z);
                }
            }
        }
        else
        {
            fuellow.SetActive(true);
            RaceStarted = true;
            waitingbar.SetActive(false);
            camera.SetActive(false);
            camera1.SetActive(true);
            this.GetComponent<WaitingforPlayer>().enabled = false;
        }
	}
}
