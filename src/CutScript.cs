/*
 * Counts up to timer seconds, then activates cutScene and destroys this object. Meanwhile, its own
 * audio plays after waitsecond, with volume and mute taken from stored settings.
 */
using UnityEngine;
using System.Collections;

public class CutScript : MonoBehaviour {
	public GameObject cutScene;
	public float timer;
	private float count;
	public float waitsecond;
	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().volume =PlayerPrefs.GetFloat("sfx") ;
		StartCoroutine (SoundPlay ());
		if(PlayerPrefs.GetInt("soundOff")>0){
			GetComponent<AudioSource>().mute =true;
		}else{
			GetComponent<AudioSource>().mute =false;
		}
	}
	
	// Update is called once per frame
	void Update () {
		count =count+ 1*Time.deltaTime;
		if (count > timer) {
			cutScene.SetActive (true);
			Destroy (gameObject);
		}
	}
	/// <summary>
	/// The coroutine stops when the object is destroyed, so the sound never plays if timer runs out
	/// first.
	/// </summary>
	IEnumerator SoundPlay()
	{
		yield return new WaitForSeconds (waitsecond);
		gameObject.audio.Play ();
	}
}
