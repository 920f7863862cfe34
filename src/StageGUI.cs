using UnityEngine;

/// <summary>
/// No state or behaviour.
/// </summary>
public class StageGUI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
