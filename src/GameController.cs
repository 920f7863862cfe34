using UnityEngine;

/// <summary>
/// Keeps the game mode and its records across scenes; records are read from PlayerPrefs under the
/// mode's data name, so "NORMAL Award 1" is the award of stage 1 in the stage mode.
/// </summary>
public class GameController : MonoBehaviour
{
	public enum GameMode { NORMAL, PRACTICE, TIMEATTACK }
	
	public static GameController instance;
	public static int currStage = 1;
	
	public GameMode gameMode = GameMode.NORMAL;
	public int clearStage = 0;
	public string mainSceneName = "Main";
	
	void Awake()
	{
		// A second copy, from a reload of the menu scene, destroys itself.
		if(instance != null)
		{
			Destroy(gameObject);
			return;
		}
		instance = this;
		DontDestroyOnLoad(gameObject);
	}
	
	public void ChangeTheme(GameMode mode)
	{
		gameMode = mode;
		clearStage = PlayerPrefs.GetInt(GetDataName() + "Clear Stage");
	}
	
	public string GetDataName()
	{
		return GetDataName(gameMode);
	}
	
	static string GetDataName(GameMode mode)
	{
		return mode + " ";
	}
	
	public int GetGameCoin()
	{
		return PlayerPrefs.GetInt("GameCoin");
	}
	
	public int GetTotalTrophyCount()
	{
		int total = 0;
		foreach(GameMode mode in System.Enum.GetValues(typeof(GameMode)))
			for(int nStage = 1; nStage <= RP3D.maxStageChallenge; nStage++)
				total += PlayerPrefs.GetInt(GetDataName(mode) + "Award " + nStage);
		return total;
	}
	
	public void NextLevel()
	{
		currStage++;
		StageManager.instance.LoadStage(currStage);
	}
	
	public void Retry()
	{
		StageManager.instance.LoadStage(currStage);
	}
	
	public void LoadMain()
	{
		Application.LoadLevel(mainSceneName);
	}
}
