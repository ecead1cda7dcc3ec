using UnityEngine;

public class TrackPath : MonoBehaviour {
    /// <summary>
    /// Track pieces set in the inspector; nothing here reads them.
    /// </summary>
    public GameObject[] Tracks;
    

    // Use this for initialization
	void Start () {

    }
}
