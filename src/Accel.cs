/*
 * Runs the single-player battery, engine sound, reverse animation and dashboard needles from the
 * flags that SetAccel, SetBack and StopCar set and clear. Start reads the chosen car's stored
 * battery level. Each frame, Update drains the fuel slider while the main camera is on. Once the
 * slider is empty and the player has nearly stopped, it shows the resume panel the first time or
 * the stats screen later, counted in GameEndScript.playerdie.
 */
using UnityEngine;


public class Accel : MonoBehaviour {


	public bool accel;
	public bool back;
	public bool IsGrounded;
	public float Gobaldistance;
	public UISlider fuel;
	public UISprite fuelbar;
	public GameObject fuelwaring;
	

	public float fuelrate;
    public float FuelOverTime;

    public int backCount;

	public float BatteryPower;

	public GameObject uiobject;
	public GameObject statscreen;

	public GameObject lowbattery;
	public GameObject Player;
	public GameObject brake;
	
	public Camera mainCamera;
	public OnJoinInstantiate breakCar;

	public UILabel airtimecoins;
	public TextMesh cointext;

	public GameObject Motoroffload;

	private GameObject CarEngenSound1;

	public Animator anim1;
	private int Count;
	
	private GameObject BrakeSound;

	public float count1;
	public float timer;

	public bool backtrun;

	public GameObject RpmMeter;
	public GameObject SpeedMeter;
  public float speed; 

    private PauseScript pause;

	private AndroidAdMobBannerInterstitial adds;

	public GameObject ResumeGamePanel;

	public bool dontenter;
	public float deser;
	public float val;
	// Use this for initialization
	void Start () {

		adds = GameObject.FindGameObjectWithTag ("Add").GetComponent<AndroidAdMobBannerInterstitial> ();
		// Time.timeScale is reset here because the first game-over path in Update sets it to 0.
		Time.timeScale = 1f;
		BrakeSound = GameObject.Find ("Car Brake");
		CarEngenSound1 = GameObject.Find ("CarEngineSound1");
		Motoroffload = GameObject.Find ("Motoroffload");
		Player = GameObject.FindGameObjectWithTag ("Player");
		pause = GameObject.Find("Pause").GetComponent<PauseScript>();
		anim1 = Player.transform.GetChild (0).gameObject.GetComponent<Animator> ();

		// Each CarIndex from 0 to 11 reads its own stored battery level, and any other index
		// leaves BatteryPower at 0, which gives the shortest drain.
		if (Instantiateingcars.CarIndex == 0) {
			
			BatteryPower =PlayerPrefs.GetFloat("BatterySlide1");
		}
		if(Instantiateingcars.CarIndex==1){
			BatteryPower =PlayerPrefs.GetFloat("BatterySlide2");
		}		
		if(Instantiateingcars.CarIndex==2){
			BatteryPower =PlayerPrefs.GetFloat("BatterySlide3");
		}		
		if(Instantiateingcars.CarIndex==3){
			BatteryPower =PlayerPrefs.GetFloat("BatterySlide4");
		}
		if(Instantiateingcars.CarIndex==4){
			BatteryPower=PlayerPrefs.GetFloat("BatterySlide5");
		}
		if(Instantiateingcars.CarIndex==5){
			BatteryPower =PlayerPrefs.GetFloat("BatterySlide6");
		}
		if(Instantiateingcars.CarIndex==6){
			BatteryPower =PlayerPrefs.GetFloat("BatterySlide7");
		}
		if(Instantiateingcars.CarIndex==7){
			BatteryPower =PlayerPrefs.GetFloat("BatterySlide8");
		}
		if(Instantiateingcars.CarIndex==8){
			
			BatteryPower =PlayerPrefs.GetFloat("BatterySlide9");
		}		
		if(Instantiateingcars.CarIndex==9){
			BatteryPower=PlayerPrefs.GetFloat("BatterySlide10");
		}
		if(Instantiateingcars.CarIndex==10){
			BatteryPower =PlayerPrefs.GetFloat("BatterySlide11");
		}
		if(Instantiateingcars.CarIndex==11){
			BatteryPower =PlayerPrefs.GetFloat("BatterySlide12");
		}
	}
	// Update is called once per frame
	void Update () {
	  
		if (Player != null) {
			speed = Player.rigidbody.velocity.magnitude;
						}

		airtimecoins.text = cointext.text;

		// These colliders are re-enabled every frame the main camera is on, and the empty-battery
		// step further down disables them again in the same frame, so they stay off once the
		// slider reaches 0.
		if(mainCamera.enabled){
			GetComponent<BoxCollider>().enabled = true;
			brake.GetComponent<BoxCollider>().enabled = true;
		}
		if(!multiplayerScript.MultiPlayer){
			if(mainCamera.enabled){
	
	
				// The drain grows by deltaTime/(25+25·BatteryPower) and the slider reads 1 −
				// deser/2, so it empties after 50·(1+BatteryPower) seconds of main-camera time: 50
				// s at power 0 and 100 s at power 1.
				deser += Time.deltaTime/(25+BatteryPower*25);
				val = 1-deser/2;
				fuel.value =val; 
			}
			if (fuel.value<=0.7f && fuel.value>=0.25){
				fuelbar.color =Color.yellow;
			}
			
			if(fuel.value<=0.24f){
				fuelwaring.SetActive (true);
				fuelbar.color =Color.red;
				// The isPlaying check stops the low-battery clip from restarting every frame while
				// the level stays at 0.24 or below.
				if(!lowbattery.audio.isPlaying){
					lowbattery.audio.Play();
				}
			}else{
				lowbattery.audio.Stop();
				fuelwaring.SetActive (false);
				
			}
			

			
			if(fuel.value <= 0f){
				GetComponent<BoxCollider>().enabled =false;
				brake.GetComponent<BoxCollider>().enabled =false;
				
				Player.SendMessage("BatteryComplete",0);
				// playerdie rises by one on each frame this condition holds, so the == 1 branch
				// runs only on the frame it first reaches 1. That branch pauses time and sets
				// dontenter.
				if(Player.rigidbody.velocity.magnitude<1f && mainCamera.enabled){
					
					GameEndScript.playerdie++;
					
					if(GameEndScript.playerdie ==1){
						ResumeGamePanel.SetActive(true);
						GameEndScript.anubiSoundoff = true;
						fuelwaring.SetActive(false);
						uiobject.SetActive(false);
						pause.StoreHighScore();
						Camera.main.transform.GetChild(0).gameObject.SetActive(false);
						Camera.main.transform.GetChild(1).gameObject.SetActive(false);
						Camera.main.transform.GetChild(2).gameObject.SetActive(false);
					
						Time.timeScale = 0f;
						dontenter =true;
						
					}
					// This branch runs only while dontenter is false, so an instance that has
					// already shown the resume panel never reaches the stats screen.
					if(GameEndScript.playerdie>1 && dontenter==false){
						if(!SA_Singleton<AndroidInAppPurchaseManager>.Instance.Inventory.IsProductPurchased("remove_ads")){
						adds.ShowBanner();
						}
						GameEndScript.anubiSoundoff=true;
					fuelwaring.SetActive(false);
						statscreen.SetActive(true);
						uiobject.SetActive(false);
						pause.StoreHighScore();
						Camera.main.transform.GetChild(0).gameObject.SetActive(false);
						Camera.main.transform.GetChild(1).gameObject.SetActive(false);
						Camera.main.transform.GetChild(2).gameObject.SetActive(false);			
					}		
				}
			}
		}else{
			fuel.gameObject.SetActive(false);
			fuelwaring.SetActive (false);
		}
    
		if(accel || back){
			
			// While driving, volume eases to 1 and pitch to 3 at a third of a unit per second, so
			// pitch takes 6 s to climb from 1 to 3. Idling brings them back to 0.15 and 1 at one
			// unit per second.
			CarEngenSound1.audio.volume = Mathf.MoveTowards(CarEngenSound1.audio.volume , 1f, Time.deltaTime/3);
			CarEngenSound1.audio.pitch = Mathf.MoveTowards(CarEngenSound1.audio.pitch , 3f, Time.deltaTime/3);
		}else{
			
			CarEngenSound1.audio.volume = Mathf.MoveTowards(CarEngenSound1.audio.volume , 0.15f, Time.deltaTime /1);
			CarEngenSound1.audio.pitch = Mathf.MoveTowards(CarEngenSound1.audio.pitch , 1f, Time.deltaTime/1);

			// SetAccel raises Count, so an idle frame after a single press plays the motor-off
			// sound once and then clears it.
			if(Count==1){
				Count=0;
				Motoroffload.audio.Play();
			}
		}
		if(back)
		{
			
			// backCount is never reset here, so the rounded z position is stored in Gobaldistance
			// only on the first reversing frame this object sees.
			backCount = backCount + 1;
			if (backCount == 1) {
				Gobaldistance =  Mathf.Round (Player.transform.position.z);
			}
			// count1 counts the seconds spent reversing, and the reverse animation starts once it
			// passes timer. The else branch clears it when reversing stops.
			count1 = count1 + 1 * Time.deltaTime;
			if (count1 > timer) {
				backtrun=true;
			}
			if (anim1 != null && backtrun==true) {
				anim1.SetBool ("reverse", true);
			}
		}
	else
	{
		if(anim1!=null){
			anim1.SetBool("reverse",false);
			count1= 0f;
			backtrun= false;
		}
    }
		// localEulerAngles.z always lies in 0..360, so this check selects the arc above 75°.
		// Driving turns the needle down at 20°/s and idling turns it up at 30°/s.
		if(RpmMeter.transform.localEulerAngles.z>75f){
			if(RpmMeter.transform.localEulerAngles.z<360){
				if(accel || back){
					RpmMeter.transform.Rotate(0,0,-Time.deltaTime*20);
				}else{
					RpmMeter.transform.Rotate(0,0,Time.deltaTime*30);
				}
		
			}
		}
		if(RpmMeter.transform.localEulerAngles.z<=3){
			RpmMeter.transform.Rotate(0,0,-Time.deltaTime*50);
		}
		// An angle of 76° or less is pushed up at 50°/s, which returns a needle that has stepped
		// below the arc back into it.
		if(RpmMeter.transform.localEulerAngles.z<=76){
			RpmMeter.transform.Rotate(0,0,Time.deltaTime*50);
		}

		// At speed 10 the needle turns one radian, 57.3°, back from 360.
		float rot = (speed/10)*Mathf.Rad2Deg;
		SpeedMeter.transform.localEulerAngles = new Vector3(0,0,360-rot);

	}
	
	
	/// <summary>
	/// Stores the grounded flag that SetBack reads to decide whether the brake sound plays.
	/// </summary>
	public void GroundCheck(bool ground)
	{
		IsGrounded = ground;
	}
	
	public void SetAccel()
	{Count = Count + 1;
		accel = true;
		CarEngenSound1.audio.Play();

	}
	
	public void SetBack()
	{
		if(IsGrounded)
		{
			BrakeSound.audio.Play();
		}
		back = true;
	}
	
	/// <summary>
	/// Clearing both flags sends Update's engine-sound, reverse and RPM logic down their idle
	/// paths.
	/// </summary>
	public void StopCar()
	{
		accel = false;
		back = false;
	}
}
