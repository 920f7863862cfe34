using UnityEngine;

/// <summary>
/// Shows the coin count from GameController, and skips the update when no GameController exists
/// yet.
/// </summary>
public class GameCoin : EnableGUI 
{
	public override void Refresh()
	{
		if(GameController.instance==null)
			return;
		
		UILabel uLabel = GetComponent<UILabel>();
		uLabel.text = GameController.instance.GetGameCoin().ToString();
		print("GameCoin::Refresh " + GameController.instance.GetGameCoin());
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
