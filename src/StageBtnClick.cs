using UnityEngine;

/// <summary>
/// A stage button of the stage and practice lists; a click loads its stage unless it is locked or
/// coming soon.
/// </summary>
public class StageBtnClick : MonoBehaviour
{
	public UILabel lbStage;
	public UILabel lbAward;
	public UILabel lbLapTime;
	public GameObject lockObject;
	public GameObject commingSoonObject;
	
	int nStage;
	bool isLock;
	
	public void SetStage(int nStage)
	{
		this.nStage = nStage;
		lbStage.text = nStage.ToString();
	}
	
	/// <summary>
	/// lapTime is in hundredths of a second, shown as minutes:seconds:hundredths.
	/// </summary>
	public void Show(int award, int lapTime)
	{
		lbAward.text = award.ToString();
		lbLapTime.text = string.Format("{0:00}:{1:00}:{2:00}", lapTime / 100 / 60, lapTime / 100 % 60, lapTime % 100);
	}
	
	public void Lock()
	{
		SetLock(true, false);
	}
	
	public void UnLock()
	{
		SetLock(false, false);
	}
	
	public void CommingSoon()
	{
		SetLock(true, true);
	}
	
	void SetLock(bool isLock, bool commingSoon)
	{
		this.isLock = isLock;
		lockObject.SetActive(isLock && !commingSoon);
		commingSoonObject.SetActive(commingSoon);
	}
	
	void OnClick()
	{
		if(isLock) return;
		
		GameController.currStage = nStage;
		StageManager.instance.LoadStage(nStage);
	}
}
