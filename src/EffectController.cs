/*
 * Component with an empty per-frame Update; it changes nothing.
 */
using UnityEngine;

public class EffectController : MonoBehaviour {
	
	void Update(){
	}
}
