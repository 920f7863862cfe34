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
	/// url is overwritten at start with the platform's URL where one is set.
	/// </summary>
	void Start()
	{
#if UNITY_IPHONE
		string platformURL = iPhoneURL;
#else
		string platformURL = androidURL;
#endif
		if(!string.IsNullOrEmpty(platformURL))
			url = platformURL;
	}
	
	void Update()
	{
	}
}
