/*
 * Shows this object's renderer only while something is inside its trigger; it starts hidden from
 * Awake.
 */
using UnityEngine;

public class ToggleObjectTrigger : MonoBehaviour 
{
	// Use this for initialization
	void Awake () 
    {
        this.renderer.enabled = false;
	}

    void  OnTriggerEnter() 
    {
        this.renderer.enabled = true;
    }

    void  OnTriggerExit() 
    {
        this.renderer.enabled = false;
	}
}
