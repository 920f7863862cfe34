/*
 * Time attack start page: on enable it sets the theme and scene list, then asks GameNetwork for
 * this device's rank and stored step, with each reply filling its own label.
 */
using UnityEngine;

public class TimeAttackPage : MonoBehaviour
{
	public string[] sceneNames;
	
	public UILabel lbStep;
	public UILabel lbRank;
	
	#region EVENT

	public void ClickStart()
	{
		GameController.currStage = 1;
		StageManager.instance.LoadStage(1);
	}

	#endregion
	
	#region Function

	void RecvGetRank(string result)
	{
		// The reply is parsed as JSON, and the label changes only when the first record's r field
		// equals y; otherwise the old text stays.
		NGJson json = new NGJson(result);
		if(json.GetData(0, "r") == "y")
		{
			string rank = json.GetData(0, "rank");
			lbRank.text = rank;
		}
	}
	
	void RecvGetStep(string result)
	{
		NGJson json = new NGJson(result);
		if(json.GetData(0, "r") == "y")
		{
			string step = json.GetData(0, "value");
			lbStep.text = step;
		}
	}
	
	#endregion

	void OnEnable()
	{
		if(GameController.instance != null)
			GameController.instance.ChangeTheme(GameController.GameMode.TIMEATTACK);
		
		StageManager.instance.sceneName = sceneNames;

		// get best rank
		GameNetwork.GetDataRank(SystemInfo.deviceUniqueIdentifier, "TimeAttackStep", RecvGetRank);
        GameNetwork.GetData(SystemInfo.deviceUniqueIdentifier, "TimeAttackStep", RecvGetStep);
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
