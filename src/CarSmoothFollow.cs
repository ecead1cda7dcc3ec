/*
 * Places this camera behind the Player-tagged object each frame, easing its yaw and height toward
 * the target's. The follow distance eases between zoom levels picked from Accel.accel and
 * GameEndScript.gameEnd and grows with the target's speed. In multiplayer, Start assigns nothing,
 * so target and parentRigidbody1 must be set from outside.
 */
using UnityEngine;

public class CarSmoothFollow : MonoBehaviour {
	public GameObject target;
	public float distance = 1;
	public float height;
	public float lookAtHeight;
	public float heightDamping = 3f;
	public float rotationSnapTime = 0.1f;
	public float distanceSnapTime;
	public float distanceMultiplier;
	float usedDistance=10;
	public Vector3 lookAtVector;
	public Rigidbody parentRigidbody1;
	
	
	float wantedRotationAngle;
	float wantedHeight;
	
	float currentRotationAngle;
	float currentHeight;
	
	Vector3 wantedPosition;
	float zVelocity;
	public float wantedangle;

	public Accel camZoom;

	void Start(){
if(!multiplayerScript.MultiPlayer){
		target = GameObject.FindGameObjectWithTag ("Player");
			parentRigidbody1 = target.rigidbody;
		}
	}
	
	 void Update () {
		
		if(target!=null){


			if(GameEndScript.gameEnd == false){
				if(camZoom.accel){
					// Accelerating zooms out to 14.5 at 0.5 units per second, taking 12 s to go
					// from 8.5. Releasing returns to 8.5 at 1 unit per second, and game end closes
					// in to 3 at 5 units per second.
					distance=Mathf.MoveTowards(distance,14.5f,Time.smoothDeltaTime/2);
				}else{
					distance=Mathf.MoveTowards(distance,8.5f,Time.smoothDeltaTime);
				}
			}else{
				distance=Mathf.MoveTowards(distance,3,Time.deltaTime*5);
			}
		
			wantedHeight = target.transform.position.y+height;
			currentHeight = transform.position.y;
		
		transform.position = new Vector3(transform.position.x+30f,transform.position.y,transform.position.z);
		
		wantedRotationAngle = target.transform.eulerAngles.y+wantedangle;
		currentRotationAngle = transform.eulerAngles.y;
		
		currentRotationAngle = Mathf.LerpAngle(currentRotationAngle,wantedRotationAngle,rotationSnapTime*Time.deltaTime);
	
		currentHeight = Mathf.Lerp(currentHeight,wantedHeight,heightDamping*Time.deltaTime);
		
		wantedPosition = new Vector3(target.transform.position.x,target.transform.position.y,
		                             target.transform.position.z+4);
		wantedPosition.y = currentHeight;
		// For example, a distance of 8.5, a speed of 20 and a distanceMultiplier of 0.1 give a
		// goal distance of 10.5.
		usedDistance= Mathf.SmoothDampAngle(usedDistance,distance+parentRigidbody1.velocity.magnitude*distanceMultiplier,ref zVelocity,distanceSnapTime);
		wantedPosition += Quaternion.Euler(0,currentRotationAngle,0) * new Vector3(0,0,-usedDistance);
		transform.position = new Vector3(wantedPosition.x+2f,wantedPosition.y,wantedPosition.z);
		transform.LookAt(target.transform.position+lookAtVector);
		}
	}
}
