using UnityEngine;

public class Instantiateingcars : MonoBehaviour {
	// The car picked in the menu.
	public static int CarIndex;
}
