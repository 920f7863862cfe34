using UnityEngine;

/// <summary>
/// Has no behaviour, because both Unity callbacks are empty.
/// </summary>
public class VersionChecker : MonoBehaviour 
{

	// Use this for initialization
	void Start ()
    {
    }

	// Update is called once per frame
	void Update () {
	
	}
}
