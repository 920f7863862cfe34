/*
 * Time attack result panel: Show sets the title, step and prize, and each enable shows the locally
 * saved best step and requests the player's rank and the top world score.
 */
using UnityEngine;

public class TimeAttackSuccess : MonoBehaviour
{
	public UILabel lbTitle;
	public UILabel lbStep;
	public UILabel lbPrize;
	
	public UILabel lbBestStep;
	public UILabel lbRank;
	public UILabel lbWorldBest;
	
	public void Show(string title, int step, int prize)
	{
		lbTitle.text = title;
		lbStep.text = step.ToString();
		lbPrize.text = prize.ToString();
		
	}
	
	#region EVENT
	
	public void ClickRetry()
	{
		GameController.currStage = 0;
		GameController.instance.NextLevel();
	}
	
	void RecvGetRank(string result)
	{		
		NGJson json = new NGJson(result);
		if(json.GetData(0, "r") == "y")
		{
			lbRank.text = json.GetData(0, "rank");
		}
	}
	
	void RecvGetTopRank(string result)
	{
		NGJson json = new NGJson(result);
		if(json.GetData(0, "r") == "y")
		{
			lbWorldBest.text = json.GetData(0, "value");
		}	
	}
	
	#endregion
	
	void OnEnable ()
	{
		// PlayerPrefs.GetInt returns 0 when no best step has been saved.
		lbBestStep.text = PlayerPrefs.GetInt("TimeAttackStep").ToString();
		GameNetwork.GetDataRank(SystemInfo.deviceUniqueIdentifier, "TimeAttackStep", RecvGetRank);
		// Asks for one top entry; only its value field is shown, and only when the reply's r field
		// is y.
		GameNetwork.GetDataTopRank("TimeAttackStep", 1, RecvGetTopRank);		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
