/*
 * Plays the object's animation once, when the countdown in remainTime runs out.
 */
using UnityEngine;

public class NPCCar : MonoBehaviour {

	public float remainTime;

	void Start() {
	
	}
	
	void Update() {
		if( remainTime < 0 ) return;

		remainTime -= Time.deltaTime;
		if( remainTime < 0 ) {
			animation.Play();
		}
	}
}
