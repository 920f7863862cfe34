using UnityEngine;

/// <summary>
/// Shows the total trophy count, and skips the update when no GameController exists.
/// </summary>
public class TotalTrophy : EnableGUI 
{
	public override void Refresh()
	{
		if(GameController.instance==null)
			return;
		
		UILabel uLabel = GetComponent<UILabel>();
		uLabel.text = GameController.instance.GetTotalTrophyCount().ToString();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
