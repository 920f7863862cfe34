using UnityEngine;

/// <summary>
/// Clickable URL.
/// </summary>

public class URLButton : MonoBehaviour
{
	public string url;
	public string iPhoneURL;
	public string androidURL;
		
	void OnClick () { Application.OpenURL(url); }
	
	/// <summary>
	/// url is overwritten with androidURL at start, so the inspector's url and iPhoneURL are not
	/// used.
	/// </summary>
	void Start()
	{
		url = androidURL;
	}
	
	void Update()
	{
	}
}
