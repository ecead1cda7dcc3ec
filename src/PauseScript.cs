/*
 * Runs the in-race HUD for one scene. Each frame it turns the player car's z position into a
 * rounded distance, then shows it with the coin count, raises the live high score, fires distance
 * achievements, runs scene-specific flyovers and announces a new level every 500 units. Start must
 * run first, since it looks up the scene objects, loads the saved record into HighScore and
 * applies the saved music and sound switches. The public handlers change Time.timeScale, HUD
 * objects and audio sources. StoreHighScore is the only member that writes a record back to
 * PlayerPrefs.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {

    public GameObject Pausepanel;
    public GameObject accel;
	public GameObject break1;
	public GameObject sound;
	public GameObject music;
	public GameObject fuelslider;
	public GameObject fuelLabel;
    public GameObject musicObject;
    public GameObject soundObject;
    public GameObject quitpanel;
    public GameObject statusbar;
    public GameObject rpm;
    public GameObject speedmeter;
    public UILabel DistanceText;
    public UILabel Distancestats;
    public UILabel Coinstats;
    public UILabel HighScore;
    public GameObject Playercar;
    /// <summary>
    /// Accel component found on the "accel" object in Start; Update compares the distance against
    /// its Gobaldistance and resets its backCount.
    /// </summary>
    Accel distancecond;
    /// <summary>
    /// Car z position rounded to a whole number, refreshed each Update; StoreHighScore saves this
    /// value as the record.
    /// </summary>
    public float presentDistance;
	/// <summary>
	/// Distance at which the last level-complete fired; a new level needs presentDistance above it.
	/// </summary>
	public float previousDistance;
    public PlayerPrefs DesertDistance, JungleDistance, BeachDistance, SnowDistance, SewerDistance, musicOff, soundOff;
    public GameObject LevelCleared;
    public GameObject mainCamera;
    public GameObject ClapsSound;
    /// <summary>
    /// True while the level banner slides in; it also blocks a new level trigger until the slide-in
    /// ends.
    /// </summary>
    public bool LevelComplete;
    /// <summary>
    /// True from a level trigger until HappyAnimation runs five seconds later.
    /// </summary>
    public bool LevelComplete1;
    public Animator anim1;
    // Airship
    private bool airPlane,airShip;
    /// <summary>
    /// Each flag is true while its flyover is active.
    /// </summary>
    private bool sufer;
    GameObject Aireoplane,Airship,Suffer,SufferDie;
    /// <summary>
    /// Seconds the active flyover has been shown. planelife is used by both the biplane and the
    /// surfer, which run in different scenes.
    /// </summary>
    float planelife,airShipLife;
    /// <summary>
    /// Distance at the last trigger of each flyover. The airship is held at previousAirShipDistance
    /// + 50 along z.
    /// </summary>
    float previousAirShipDistance;
    float previousPlaneDistance;
    float previousSurferDistance;
    /// <summary>
    /// Count of levels completed in this run, shown in the banner text.
    /// </summary>
    int level = 0;
    void Start()
    {
        
        //DesertScene
        if (Application.loadedLevelName == "DesertScene")
        {
            // Flyover objects are looked up only in DesertScene, and Update uses them only in that
            // scene, so they stay null elsewhere.
            Airship = GameObject.Find("AirShip");
            Aireoplane = GameObject.Find("BI_PLANE");
        }
        //BeachScene
        if (Application.loadedLevelName == "BeachScene")
        {
            Suffer = GameObject.Find("Suffer");
            SufferDie = GameObject.Find("SufferDie");
            // The crash object stays hidden until a surfer run times out.
            SufferDie.SetActive(false);
        }

        // In multiplayer Playercar is not looked up here, and Update does nothing until it is set.
        if (!multiplayerScript.MultiPlayer)
            Playercar = GameObject.FindGameObjectWithTag("Player");
        ClapsSound = GameObject.Find("ClapsSound");
       
        distancecond =  GameObject.Find("accel").GetComponent<Accel>();
        if (Application.loadedLevelName == "DesertScene")
        {
            // PlayerPrefs.GetFloat returns 0 when the scene has no record yet, so the label then
            // starts at 0.
            HighScore.text = PlayerPrefs.GetFloat("DesertDistance").ToString();
        }
        if (Application.loadedLevelName == "JungleScene")
        {
            HighScore.text = PlayerPrefs.GetFloat("JungleDistance").ToString();
        }
        if (Application.loadedLevelName == "BeachScene")
        {
            HighScore.text = PlayerPrefs.GetFloat("BeachDistance").ToString();
        }
        if (Application.loadedLevelName == "SnowScene")
        {
            HighScore.text = PlayerPrefs.GetFloat("SnowDistance").ToString();
        }
        if (Application.loadedLevelName == "SewerScene")
        {
            HighScore.text = PlayerPrefs.GetFloat("SewerDistance").ToString();
        }
      
        // Takes the Animator on the first child of the tagged player; it plays the happy pose on
        // level complete.
        anim1 = GameObject.FindGameObjectWithTag("Player").transform.GetChild(0).GetComponent<Animator>();

        // A stored value above 0 means music is off. In that case the button's own sprite is
        // hidden and its first child's sprite is shown. Music later reads which sprite is enabled
        // to learn the current state.
        if (PlayerPrefs.GetInt("musicOff") > 0)
        {
            music.GetComponent<UISprite>().enabled = false;
            music.transform.GetChild(0).GetComponent<UISprite>().enabled = true;
            musicObject.audio.mute = true;
           
        }
        else
        {
            music.GetComponent<UISprite>().enabled = true;
            music.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
            musicObject.audio.mute = false;
           
        }
        // Sound off disables every AudioSource under soundObject and the one on the camera's
        // second child. It also copies the state into GameEndScript.anubiSoundoff.
        if (PlayerPrefs.GetInt("soundOff") > 0)
        {
            sound.GetComponent<UISprite>().enabled = false;
            sound.transform.GetChild(0).GetComponent<UISprite>().enabled = true;
            for(int i=0;i<soundObject.transform.childCount;i++)
            {
                soundObject.transform.GetChild(i).gameObject.GetComponent<AudioSource>().enabled = false;
            }
            mainCamera.transform.GetChild(1).gameObject.GetComponent<AudioSource>().enabled = false;
            GameEndScript.anubiSoundoff = true;
        }
        else
        {
            sound.GetComponent<UISprite>().enabled = true;
            sound.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
            
            for (int i = 0; i < soundObject.transform.childCount; i++)
            {
                soundObject.transform.GetChild(i).gameObject.GetComponent<AudioSource>().enabled = true;
            }
            mainCamera.transform.GetChild(1).gameObject.GetComponent<AudioSource>().enabled = true;
            GameEndScript.anubiSoundoff = false;
        }
        // Music starts playing even when muted, so unmuting only needs mute cleared.
        musicObject.audio.Play();
       
    }
    void Update()
    {
        // Nothing below runs while there is no car.
        if (Playercar != null)
        {
            // lastDistance holds the previous frame's rounded distance, so each threshold test
            // below detects a crossing rather than a position.
            float lastDistance = presentDistance;
            presentDistance = Mathf.Round(Playercar.transform.position.z);

            //Airship
            if (Application.loadedLevelName == "DesertScene")
            {
                // Flyovers trigger on the frame the rounded distance reaches a multiple of 300,
                // even when it steps over it. The previousAirShipDistance check stops the same mark
                // firing twice when the car backs up and passes it again.
                if (presentDistance - presentDistance % 300 > lastDistance && airShip == false && presentDistance != 0 && presentDistance > previousAirShipDistance)
                {
                    airShip = true;
                    previousAirShipDistance = presentDistance;
                }
                if (airShip)
                {
                    // The airship stays active until airShipLife passes 15 seconds, then hides.
                    // While active, its z is held 50 units past the trigger distance and its y
                    // eases toward the car's height.
                    Airship.SetActive(true);
                    airShipLife += Time.deltaTime;
                    if (airShipLife > 15)
                    {
                        airShip = false;
                        airShipLife = 0;
                    }
                    Airship.transform.position = new Vector3(Airship.transform.position.x, Mathf.Lerp(Airship.transform.position.y, Playercar.transform.position.y, Time.deltaTime * 3), previousAirShipDistance + 50);
                }
                else
                {
                    // While hidden, the airship keeps easing toward the car's height, so it
                    // appears at a matching y on the next trigger.
                    Airship.SetActive(false);
                    Airship.transform.position = new Vector3(Airship.transform.position.x, Mathf.Lerp(Airship.transform.position.y, Playercar.transform.position.y, Time.deltaTime * 3), previousAirShipDistance + 50);
                }
            }
            // Areoplane
            if (Application.loadedLevelName == "DesertScene")
            {
                // The biplane uses multiples of 250, e.g. 250, 500, 750, with its own
                // previousPlaneDistance so it runs independently of the airship.
                if (presentDistance - presentDistance % 250 > lastDistance && airPlane == false && presentDistance != 0 && presentDistance > previousPlaneDistance)
                {
                    airPlane = true;
                    previousPlaneDistance = presentDistance;
                }
                if (airPlane == true)
                {
                    // The biplane is shown for 5 seconds. It eases to 5 units above the car and
                    // slowly toward 20 units behind it.
                    Aireoplane.SetActive(true);
                    planelife += Time.deltaTime;
                    if (planelife > 5)
                    {
                        airPlane = false;
                        planelife = 0;
                    }
                    Aireoplane.transform.position = new Vector3(Aireoplane.transform.position.x, Mathf.Lerp(Aireoplane.transform.position.y, Playercar.transform.position.y + 5, Time.deltaTime * 3), Mathf.Lerp(Aireoplane.transform.position.z, Playercar.transform.position.z - 20, Time.deltaTime / 2));
                }
                else
                {
                    // While inactive, the biplane eases quickly toward 75 units ahead of the car.
                    // The next flyover therefore starts in front and drifts back past the car.
                    Aireoplane.SetActive(false);
                    Aireoplane.transform.position = new Vector3(Aireoplane.transform.position.x, Mathf.Lerp(Aireoplane.transform.position.y, Playercar.transform.position.y + 5, Time.deltaTime * 3), Mathf.Lerp(Aireoplane.transform.position.z, Playercar.transform.position.z + 75, Time.deltaTime * 5));

                }
            }

            //suffer guy
            if (Application.loadedLevelName == "BeachScene")
            {
                // The surfer uses the same 250-unit step as the biplane, with its own
                // previousSurferDistance, but times out after 15 seconds instead of 5.
                if (presentDistance - presentDistance % 250 > lastDistance && sufer == false && presentDistance != 0 && presentDistance > previousSurferDistance)
                {
                    sufer = true;
                    previousSurferDistance = presentDistance;
                }
                if (sufer == true)
                {
                    Suffer.SetActive(true);
                    // planelife is reused here. The biplane branch runs only in DesertScene, so
                    // within one scene the timer counts for only one of them.
                    planelife += Time.deltaTime;
                    if (planelife > 15)
                    {
                        sufer = false;
                        planelife = 0;
                        // On timeout the surfer is replaced by SufferDie, placed at the surfer's z
                        // but keeping SufferDie's own x and y.
                        Suffer.SetActive(false);
                        SufferDie.transform.position = new Vector3(SufferDie.transform.position.x, SufferDie.transform.position.y, Suffer.transform.position.z);
                        SufferDie.SetActive(true);
                    }
                    else { SufferDie.SetActive(false); }
                    Suffer.transform.position = new Vector3(Suffer.transform.position.x, Suffer.transform.position.y, Mathf.Lerp(Suffer.transform.position.z, Playercar.transform.position.z + 80, Time.deltaTime / 2));
                   
                }
                else
                {
                    Suffer.SetActive(false);
                    // While hidden, the surfer eases back toward the car's z. The next run
                    // therefore starts near the car and pulls ahead toward 80 units in front.
                    Suffer.transform.position = new Vector3(Suffer.transform.position.x, Suffer.transform.position.y, Mathf.Lerp(Suffer.transform.position.z, Playercar.transform.position.z , Time.deltaTime * 5));

                }
            }
           
            // Level marks are multiples of 500. With lastDistance 498 and presentDistance 502, 502
            // - 2 = 500 > 498, so a level completes. The next frame at 503 gives 500 > 502, which
            // is false, and previousDistance also blocks the same mark. While LevelComplete is
            // true, no new level can fire.
            if (presentDistance - presentDistance % 500 > lastDistance && presentDistance != 0 && LevelComplete == false && presentDistance > previousDistance)
            {
                anim1.SetBool("happy", true);

                // The claps clip starts only if it is not already playing, so it is never cut off
                // and restarted.
                if (!ClapsSound.audio.isPlaying)
                {
                    ClapsSound.audio.Play();
                }

                LevelComplete1 = true;
                LevelComplete = true;

                previousDistance = presentDistance;
                level = level + 1;
                LevelCleared.GetComponent<UILabel>().text = "Level " + level + " Completed";
                // HappyAnimation clears the happy flag and LevelComplete1 five seconds later.
                Invoke("HappyAnimation", 5);
            }
            if (LevelComplete == true)
            {
                // The banner eases toward x = 0 each frame. Once x drops below 0.1, LevelComplete
                // is cleared, which reopens the level trigger. Two seconds later LerpAnimation2
                // starts moving the banner away every 0.01 seconds.
                LevelCleared.transform.position = new Vector3(Mathf.Lerp(LevelCleared.transform.position.x, 0, Time.deltaTime * 5), LevelCleared.transform.position.y, 0);
                if (LevelCleared.transform.position.x < 0.1f)
                {
                    LevelComplete = false;
                    InvokeRepeating("LerpAnimation2", 2, 0.01f);
                }
            }
        
            // The labels refresh and backCount resets only while the car is beyond Accel's
            // Gobaldistance; otherwise the shown distance stays frozen.
            if (presentDistance > distancecond.Gobaldistance)
            {
            distancecond.backCount = 0;
            DistanceText.text = Mathf.Round(presentDistance).ToString();
            Distancestats.text = Mathf.Round(presentDistance).ToString();
                // Each scene is checked against its own saved record. HighScore shows the live
                // distance only while the run beats that record, and nothing is saved until
                // StoreHighScore is called.
                if (Application.loadedLevelName == "DesertScene")
                {
                    if (PlayerPrefs.GetFloat("DesertDistance") < presentDistance)
                    {
                        // Achievements fire only on the frame the rounded distance reaches 1000 or
                        // 5000, and only while beating the saved scene record. A run below
                        // the record never unlocks them.
                        if (presentDistance >= 1000 && lastDistance < 1000)
                        {
                            SA_Singleton<GooglePlayManager>.Instance.RevealAchievementById("ACHIEVEMENT_ID_DISTANCE_1000");
                            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_DISTANCE_1000");
                        }
                        if (presentDistance >= 5000 && lastDistance < 5000)
                        {
                            SA_Singleton<GooglePlayManager>.Instance.RevealAchievementById("ACHIEVEMENT_ID_DISTANCE_5000");
                            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_DISTANCE_5000");
                        }
                        HighScore.text = presentDistance.ToString();
                    }
                }
                // Same record and achievement check as the desert branch, keyed by each scene's
                // own record name.
                if (Application.loadedLevelName == "JungleScene")
                {
                    if (PlayerPrefs.GetFloat("JungleDistance") < presentDistance)
                    {
                        if (presentDistance >= 1000 && lastDistance < 1000)
                        {
                            SA_Singleton<GooglePlayManager>.Instance.RevealAchievementById("ACHIEVEMENT_ID_DISTANCE_1000");
                            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_DISTANCE_1000");
                        }
                        if (presentDistance >= 5000 && lastDistance < 5000)
                        {
                            SA_Singleton<GooglePlayManager>.Instance.RevealAchievementById("ACHIEVEMENT_ID_DISTANCE_5000");
                            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_DISTANCE_5000");
                        }
                        HighScore.text = presentDistance.ToString();
                    }
                }
                if (Application.loadedLevelName == "BeachScene")
                {
                    if (PlayerPrefs.GetFloat("BeachDistance") < presentDistance)
                    {
                        if (presentDistance >= 1000 && lastDistance < 1000)
                        {
                            SA_Singleton<GooglePlayManager>.Instance.RevealAchievementById("ACHIEVEMENT_ID_DISTANCE_1000");
                            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_DISTANCE_1000");
                        }
                        if (presentDistance >= 5000 && lastDistance < 5000)
                        {
                            SA_Singleton<GooglePlayManager>.Instance.RevealAchievementById("ACHIEVEMENT_ID_DISTANCE_5000");
                            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_DISTANCE_5000");
                        }
                        HighScore.text = presentDistance.ToString();
                    }
                }
                if (Application.loadedLevelName == "SnowScene")
                {
                    if (PlayerPrefs.GetFloat("SnowDistance") < presentDistance)
                    {
                        if (presentDistance >= 1000 && lastDistance < 1000)
                        {
                            SA_Singleton<GooglePlayManager>.Instance.RevealAchievementById("ACHIEVEMENT_ID_DISTANCE_1000");
                            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_DISTANCE_1000");
                        }
                        if (presentDistance >= 5000 && lastDistance < 5000)
                        {
                            SA_Singleton<GooglePlayManager>.Instance.RevealAchievementById("ACHIEVEMENT_ID_DISTANCE_5000");
                            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_DISTANCE_5000");
                        }
                        HighScore.text = presentDistance.ToString();
                    }
                }
                if (Application.loadedLevelName == "SewerScene")
                {
                    if (PlayerPrefs.GetFloat("SewerDistance") < presentDistance)
                    {
                        if (presentDistance >= 1000 && lastDistance < 1000)
                        {
                            SA_Singleton<GooglePlayManager>.Instance.RevealAchievementById("ACHIEVEMENT_ID_DISTANCE_1000");
                            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_DISTANCE_1000");
                        }
                        if (presentDistance >= 5000 && lastDistance < 5000)
                        {
                            SA_Singleton<GooglePlayManager>.Instance.RevealAchievementById("ACHIEVEMENT_ID_DISTANCE_5000");
                            SA_Singleton<GooglePlayManager>.Instance.UnlockAchievementById("ACHIEVEMENT_ID_DISTANCE_5000");
                        }
                        HighScore.text = presentDistance.ToString();
                    }
                }
            }
            // Coins are read every frame from the car's GameData component, so the car must carry
            // one.
            Coinstats.text = Playercar.GetComponent<GameData>().localcoins.ToString();
        }
    }
    /// <summary>
    /// Saves presentDistance as the scene record only when it beats the stored value. The value is
    /// written as its own PlayerPrefs float and as a field of upgradingCoins.SavingData, and the
    /// whole SavingData is then serialized into the CardBoardGameData string. A scene not listed
    /// here saves nothing.
    /// </summary>
    public void StoreHighScore()
    {
        if (Application.loadedLevelName == "DesertScene")
        {
            if (PlayerPrefs.GetFloat("DesertDistance") < presentDistance)
            {
                PlayerPrefs.SetFloat("DesertDistance", presentDistance);

                upgradingCoins.SavingData.SetField("DesertSetDistance", presentDistance);
                PlayerPrefs.SetString("CardBoardGameData", upgradingCoins.SavingData.ToString());

            }
        }
        if (Application.loadedLevelName == "JungleScene")
        {
            if (PlayerPrefs.GetFloat("JungleDistance") < presentDistance)
            {
                PlayerPrefs.SetFloat("JungleDistance", presentDistance);

                upgradingCoins.SavingData.SetField("JungleSetDistance", presentDistance);
                PlayerPrefs.SetString("CardBoardGameData", upgradingCoins.SavingData.ToString());
            }
        }
        if (Application.loadedLevelName == "BeachScene")
        {
            if (PlayerPrefs.GetFloat("BeachDistance") < presentDistance)
            {
                PlayerPrefs.SetFloat("BeachDistance", presentDistance);

                upgradingCoins.SavingData.SetField("BeachSetDistance", presentDistance);
                PlayerPrefs.SetString("CardBoardGameData", upgradingCoins.SavingData.ToString());
            }
        }
        if (Application.loadedLevelName == "SnowScene")
        {
            if (PlayerPrefs.GetFloat("SnowDistance") < presentDistance)
            {
                PlayerPrefs.SetFloat("SnowDistance", presentDistance);

                upgradingCoins.SavingData.SetField("SnowSetDistance", presentDistance);
                PlayerPrefs.SetString("CardBoardGameData", upgradingCoins.SavingData.ToString());
            }
        }
        if (Application.loadedLevelName == "SewerScene")
        {
            if (PlayerPrefs.GetFloat("SewerDistance") < presentDistance)
            {
                PlayerPrefs.SetFloat("SewerDistance", presentDistance);

                upgradingCoins.SavingData.SetField("SewerSetDistance", presentDistance);
                PlayerPrefs.SetString("CardBoardGameData", upgradingCoins.SavingData.ToString());
            }
        }
        
    }

    /// <summary>
    /// Invoked five seconds after a level trigger to end the happy pose.
    /// </summary>
    void HappyAnimation()
    {
        anim1.SetBool("happy", false);
        LevelComplete1 = false;
    }
    /// <summary>
    /// Called repeatedly through InvokeRepeating. Each call eases the banner's x toward 1000 and
    /// stops repeating once x passes 200, leaving the banner there until the next level.
    /// </summary>
    void LerpAnimation2()
    {
        LevelCleared.transform.position = new Vector3(Mathf.Lerp(LevelCleared.transform.position.x, 1000, Time.deltaTime), LevelCleared.transform.position.y, 0);
        if (LevelCleared.transform.position.x > 200)
        {
            CancelInvoke("LerpAnimation2");
            LevelComplete= false;
        }
    }
    /// <summary>
    /// Unity calls this with true when the application is paused. The game pauses only if the main
    /// camera is rendering, and the pause panel moves to the world origin after Pause has run.
    /// </summary>
    public void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            if (mainCamera.GetComponent<Camera>().enabled == true)
            {
                Pause();
                Pausepanel.transform.position = new Vector3(0f, 0f, 0f);
            }
        }
    }
    /// <summary>
    /// Silences both camera audio children and every soundObject source, stops game time, and hides
    /// this object along with the driving controls and gauges. Deactivating this GameObject also
    /// stops this script's Update.
    /// </summary>
    public void Pause()
    {   
        mainCamera.transform.GetChild(0).gameObject.GetComponent<AudioSource>().enabled = false;

        mainCamera.transform.GetChild(1).gameObject.GetComponent<AudioSource>().enabled = false;
        GameEndScript.anubiSoundoff = true;
        for (int i = 0; i < soundObject.transform.childCount; i++)
        {
            soundObject.transform.GetChild(i).gameObject.GetComponent<AudioSource>().enabled = false;
        }

        Time.timeScale = 0f;
		this.gameObject.SetActive (false);
        accel.SetActive(false);
		break1.SetActive(false);
		fuelslider.SetActive(false);
        statusbar.SetActive(false);
        rpm.SetActive(false);
        speedmeter.SetActive(false);
		fuelLabel.GetComponent<UILabel>().enabled = false;    
	
    }
    /// <summary>
    /// Restores audio from the saved musicOff and soundOff preferences, not from the state before
    /// pausing. It then shows the HUD and pause panel again and hides the quit panel.
    /// </summary>
    public void Resume()
    {

        Time.timeScale = 1f;
        // anubiSoundoff is cleared here and set back to true below if sound is off.
        GameEndScript.anubiSoundoff = false;
        if (PlayerPrefs.GetInt("musicOff") > 0)
        {

            mainCamera.transform.GetChild(0).GetComponent<AudioSource>().enabled = false;

        }

        else
        {

            mainCamera.transform.GetChild(0).GetComponent<AudioSource>().enabled = true;
            musicObject.audio.Play();

        }
        if (PlayerPrefs.GetInt("soundOff") > 0)
        {


            mainCamera.transform.GetChild(1).GetComponent<AudioSource>().enabled = false;
            GameEndScript.anubiSoundoff = true;
            for (int i = 0; i < soundObject.transform.childCount; i++)
            {
                soundObject.transform.GetChild(i).gameObject.GetComponent<AudioSource>().enabled = false;
            }
        }
        else
        {


            mainCamera.transform.GetChild(1).GetComponent<AudioSource>().enabled = true;

            for (int i = 0; i < soundObject.transform.childCount; i++)
            {
                soundObject.transform.GetChild(i).gameObject.GetComponent<AudioSource>().enabled = true;
            }

        }
        this.gameObject.SetActive(true);

        accel.SetActive(true);
        break1.SetActive(true);
		fuelslider.SetActive(true);
		fuelLabel.GetComponent<UILabel>().enabled = true;

        Pausepanel.SetActive(true);
        statusbar.SetActive(true);
        rpm.SetActive(true);
        speedmeter.SetActive(true);

        quitpanel.SetActive(false);
    }
    /// <summary>
    /// Freezes time and swaps the pause panel for the quit panel; Resume hides the quit panel
    /// again.
    /// </summary>
    public void Quit()
    {
        Time.timeScale = 0f;
        Pausepanel.SetActive(false);
        quitpanel.SetActive(true);
    }
    /// <summary>
    /// Time.timeScale is global and survives a scene load, so it is set back to 1 before reloading
    /// the current scene; GotoMenu does the same.
    /// </summary>
    public void Restart()
    {
        Time.timeScale = 1f;
        Application.LoadLevel(Application.loadedLevel);
    }
    public void GotoMenu()
    {
        Time.timeScale = 1f;
        Application.LoadLevel("MainMenu");
    }
    /// <summary>
    /// Toggles by reading whether the button's own sprite is enabled, so the sprite pair must match
    /// the state Start applied. The new state is stored in soundOff as 1 or 0.
    /// </summary>
    public void Sound()
    {
        if (sound.GetComponent<UISprite>().enabled == true)
        {
            
            sound.GetComponent<UISprite>().enabled = false;
            sound.transform.GetChild(0).GetComponent<UISprite>().enabled = true;

            for (int i = 0; i < soundObject.transform.childCount; i++)
            {
                soundObject.transform.GetChild(i).gameObject.GetComponent<AudioSource>().enabled = false;
            }
            mainCamera.transform.GetChild(1).gameObject.GetComponent<AudioSource>().enabled = false;
            GameEndScript.anubiSoundoff = true;
            PlayerPrefs.SetInt("soundOff", 1);

        }
        else
        {
            sound.GetComponent<UISprite>().enabled = true;
            sound.transform.GetChild(0).GetComponent<UISprite>().enabled = false;

            for (int i = 0; i < soundObject.transform.childCount; i++)
            {
                soundObject.transform.GetChild(i).gameObject.GetComponent<AudioSource>().enabled = true;
            }
            mainCamera.transform.GetChild(1).gameObject.GetComponent<AudioSource>().enabled = true;
            GameEndScript.anubiSoundoff = false;
            PlayerPrefs.SetInt("soundOff", 0);
        }
       
    }
    /// <summary>
    /// Same sprite-based toggle for music. It mutes musicObject instead of disabling it, and
    /// restarts playback when unmuting.
    /// </summary>
    public void Music()
    {
        if (music.GetComponent<UISprite>().enabled == true)
        {
            music.GetComponent<UISprite>().enabled = false;
            music.transform.GetChild(0).GetComponent<UISprite>().enabled = true;
            musicObject.audio.mute = true;
            PlayerPrefs.SetInt("musicOff", 1);
        }
        else
        {
            music.GetComponent<UISprite>().enabled = true;
            music.transform.GetChild(0).GetComponent<UISprite>().enabled = false;
            musicObject.audio.mute = false;
            musicObject.audio.Play();
            PlayerPrefs.SetInt("musicOff", 0);
        }
    }
}
