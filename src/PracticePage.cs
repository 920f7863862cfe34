/*
 * Fills the practice stage list once: on enable it switches to practice mode, hands its scene
 * names to StageManager, and builds unlocked buttons showing each stage's saved award and lap
 * time.
 */
using UnityEngine;

public class PracticePage : MonoBehaviour
{
	public GameObject scrollGrid;
	public GameObject stageButtonPrefab;
	public string[] sceneNames;
	StageBtnClick[] stageButtons;
	
	void OnEnable()
	{
		if(GameController.instance==null) return;
		
		GameController.instance.ChangeTheme(GameController.GameMode.PRACTICE);
		StageManager.instance.sceneName = sceneNames;
		
		// Buttons already exist from an earlier enable, and the prefab was destroyed after that
		// build.
		if(0 < scrollGrid.transform.childCount) return;
		
		stageButtons = new StageBtnClick[sceneNames.Length];
		for(int i = 0; i < sceneNames.Length ; i++)
		{
			// The last scene name gets no button, so 4 names give stages 1 to 3 and leave the
			// final array slot empty.
			if(i == sceneNames.Length - 1) continue;
			
			int nStage = i + 1;
			stageButtons[i] = NGUITools.AddChild(scrollGrid , stageButtonPrefab).GetComponent<StageBtnClick>();
			stageButtons[i].name = nStage.ToString();
			stageButtons[i].UnLock();
			stageButtons[i].SetStage(nStage);
			
			int award = PlayerPrefs.GetInt(GameController.instance.GetDataName() + "Award " + nStage);
			int lapTime = PlayerPrefs.GetInt(GameController.instance.GetDataName() + "Lap Time " + nStage);

			stageButtons[i].Show(award, lapTime);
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
