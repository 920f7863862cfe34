/*
 * Drives the garage screen: it refreshes its EnableGUI widgets and the garage through MainGUI,
 * toggles the car-buy popup, and switches to the theme screen.
 */
using UnityEngine;

public class GarageGUI : MonoBehaviour {

	public EnableGUI[] objs;
	public GameObject carBuyPopup;
	public static bool bShowGarageInfo = false;
	
	void OnEnable()
	{
		MainGUI.instance.RefreshGarage();
	}
	
	public void ShowCarBuyPopup()
	{
		carBuyPopup.SetActive(true);
	}
	
	public void HideCarBuyPopup()
	{
		carBuyPopup.SetActive(false);
	}
	
	public void Refresh()
	{
		foreach(EnableGUI e in objs)
			e.Refresh();
	}

	// Use this for initialization
	void Start () {
		Refresh();
		HideCarBuyPopup();
		
		// The static flag is used once: if it was set before the screen starts, Start opens the
		// popup and then clears it.
		if(bShowGarageInfo)
		{
			ShowCarBuyPopup();
			bShowGarageInfo = false;
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	public void ShowTheme()
	{
		MainGUI.instance.SetMode(MainGUI.GUIMode.THEME);
	}
	
}
