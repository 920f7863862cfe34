/*
 * Sends the object forward at a fixed speed from where it started, sends it back to that start on
 * hitting the object named Target, and freezes it on hitting the object named CliusCar1.
 */
using UnityEngine;

public class NPCCarMove : MonoBehaviour {
	
	Vector3 spawn;
	public float speed = 2.5f;
	
	void Start() {
		spawn = transform.position;
		rigidbody.velocity = transform.forward * speed;
	}
	
	void OnCollisionEnter( Collision other ) {
		if( other.gameObject.name == "Target" ) {
			ReStart();
		}
		
		if( other.gameObject.name == "CliusCar1" ) {
			rigidbody.constraints = RigidbodyConstraints.FreezeRotation | RigidbodyConstraints.FreezePosition;
		}
	}
	
	void ReStart() {
		transform.position = spawn;
		rigidbody.velocity = transform.forward * speed;
	}
	
	
	void Update() {
		
	}
}
