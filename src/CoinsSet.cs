using UnityEngine;

public class CoinsSet : MonoBehaviour {
	private float dist;
	private int i;

	private GameObject Target;
	// Use this for initialization
	void Start () {
		Target = GameObject.FindGameObjectWithTag ("Player");
	}
	
	/// <summary>
	/// Each frame leaves active only the children within 100 units of the player.
	/// </summary>
	void Update(){
		if(Target!=null){
			for(i=0;i<transform.childCount;i++)
			{
				dist = Vector3.Distance(Target.transform.position, transform.GetChild(i).position);
				
				if (dist < 100) {
					transform.GetChild(i).gameObject.SetActive(true);
				} else {
					transform.GetChild(i).gameObject.SetActive(false);
				}
			}
		}
	}
}
