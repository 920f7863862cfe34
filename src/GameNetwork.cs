using UnityEngine;
using System.Collections;

/// <summary>
/// Queries of the ranking server; each reply's text goes to the callback, in the form NGJson reads,
/// with "r" set to "y" on success.
/// </summary>
public class GameNetwork : MonoBehaviour
{
	public delegate void delegateReceived(string result);
	
	public static string serverURL = "http://ranking.example/RP3D/";
	static GameNetwork _instance;
	
	public static void GetData(string id, string key, delegateReceived function)
	{
		Request("GetData?id=" + id + "&key=" + key, function);
	}
	
	public static void GetDataRank(string id, string key, delegateReceived function)
	{
		Request("GetDataRank?id=" + id + "&key=" + key, function);
	}
	
	public static void GetDataTopRank(string key, int count, delegateReceived function)
	{
		Request("GetDataTopRank?key=" + key + "&count=" + count, function);
	}
	
	static void Request(string query, delegateReceived function)
	{
		// The requests run on an object of their own that stays across scene loads.
		if(_instance == null)
		{
			GameObject obj = new GameObject("GameNetwork");
			DontDestroyOnLoad(obj);
			_instance = obj.AddComponent<GameNetwork>();
		}
		_instance.StartCoroutine(Send(serverURL + query, function));
	}
	
	static IEnumerator Send(string url, delegateReceived function)
	{
		WWW www = new WWW(url);
		yield return www;
		
		if(www.error != null)
			Debug.LogWarning("GameNetwork error: " + www.error);
		function(www.text);
	}
}
