using UnityEngine;

/// <summary>
/// Loads stages by number from the scene list that the open page set; stage 1 is sceneName[0].
/// </summary>
public class StageManager : MonoBehaviour
{
	public static StageManager instance;
	public string[] sceneName;
	
	void Awake()
	{
		if(instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
	
	public void LoadStage(int nStage)
	{
		Application.LoadLevel(sceneName[nStage - 1]);
	}
}
