/*
 * Once enabled, counts delay down by frame time and plays the clip once when it drops below zero;
 * a negative starting delay never plays.
 */
using UnityEngine;

public class ObjectAnimation : MonoBehaviour {

	public AnimationClip ani;
	public float delay;
	bool enable;

	public void Enable( bool enable ) {
		this.enable = enable;
	}

	void Start() {
	
	}
	
	void Update() {
		if( !enable ) return;

		if( 0 <= delay ) {
			delay -= Time.deltaTime;
			if( delay < 0 ) {
				animation.Play( ani.name );
			}
		}
	}
}
