/*
 * Activates the chosen car in single player and applies the saved volume and sfx levels to the
 * child audio sources.
 */
using UnityEngine;

public class SelectedCars : MonoBehaviour {
    
    public GameObject[] UserSelectedCar;
    
    public GameObject sfxParent;

    void Awake()
    {
        if (!multiplayerScript.MultiPlayer)
        {
            UserSelectedCar[Instantiateingcars.CarIndex].SetActive(true);
        }
    }
    void Start()
    {
        transform.GetChild(0).gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("volume");
        // The second child plays at one seventh of the sfx level. A missing key reads as 0, which
        // silences it.
        transform.GetChild(1).gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sfx")/7;
        for (int i = 0; i < sfxParent.transform.childCount; i++)
        {
            sfxParent.transform.GetChild(i).gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("sfx");
        }
       
    }
}
