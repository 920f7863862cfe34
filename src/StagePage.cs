/*
 * Builds the normal-mode stage list once: it sets the theme, passes scene names to StageManager,
 * and creates a numbered button per scene, showing saved results and locking stages beyond the
 * player's progress.
 */
using UnityEngine;

public class StagePage : MonoBehaviour
{
	public GameObject scrollGrid;
	public GameObject stageButtonPrefab;
	public string[] sceneNames;
	StageBtnClick[] stageButtons;
	
	void OnEnable()
	{
		GameController.instance.ChangeTheme(GameController.GameMode.NORMAL);
		
		StageManager.instance.sceneName = sceneNames;
		
		if(0 < scrollGrid.transform.childCount) return;
		
		stageButtons = new StageBtnClick[sceneNames.Length];
		
		for(int i= 0 ; i <  sceneNames.Length ; i++)
		{

			int nStage = i + 1;
			stageButtons[i] = NGUITools.AddChild(scrollGrid , stageButtonPrefab).GetComponent<StageBtnClick>();
			stageButtons[i].name = nStage.ToString();
			stageButtons[i].SetStage(nStage);
			
			// The final entry is always shown as coming soon, with no saved results or lock state.
			if(i == sceneNames.Length - 1)
			{
				stageButtons[i].CommingSoon();
			}
			else
			{
				int award = PlayerPrefs.GetInt(GameController.instance.GetDataName() + "Award " + nStage);
				int lapTime = PlayerPrefs.GetInt(GameController.instance.GetDataName() + "Lap Time " + nStage);
				stageButtons[i].Show(award, lapTime);
				
				// Stages up to one past the last cleared are open; with clearStage 2, stages 1 to
				// 3 unlock and stage 4 locks.
				if(GameController.instance.clearStage + 1 < nStage)
					stageButtons[i].Lock();
				else
					stageButtons[i].UnLock();
			}
		}
		
		Destroy(stageButtonPrefab);
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
