using UnityEngine;

/// <summary>
/// Debug label that appends lines to its own UILabel.
/// </summary>
public class Log : MonoBehaviour
{	
	static Log _instance;
	public static Log instance
	{
		get { return _instance;}
	}
		
	public static void Print(string s)
	{			
		// Calls made before Start sets _instance are dropped.
		if(_instance==null) return; 
		
		UILabel ul = _instance.GetComponent<UILabel>();
		ul.text += s + "\n";
	}
	
	// Use this for initialization
	void Start ()
	{
		_instance = this;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
