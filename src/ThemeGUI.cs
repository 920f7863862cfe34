/*
 * Theme menu buttons: each handler switches MainGUI to one mode (main menu, hot, time attack,
 * practice or stage), and enabling only prints a message.
 */
using UnityEngine;

public class ThemeGUI : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	public void Back()
	{
		MainGUI.instance.SetMode(MainGUI.GUIMode.MAIN_MENU);
	}
	
	public void ClickHot()
	{
		MainGUI.instance.SetMode(MainGUI.GUIMode.HOT);
	}
	
	public void ClickTimeAttack()
	{
		MainGUI.instance.SetMode(MainGUI.GUIMode.TIMEATTACK);
	}
	
	public void ClickPractice()
	{
		MainGUI.instance.SetMode(MainGUI.GUIMode.PRACTICE);
	}
	
	public void ClickStage()
	{
		MainGUI.instance.SetMode(MainGUI.GUIMode.STAGE);
	}
	
	void OnEnable()
	{
		print("OnEnable");
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
