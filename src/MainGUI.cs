using UnityEngine;

/// <summary>
/// Menu and in-game screen control: pages holds one page per GUIMode (in the play scene none), the
/// car arrays the garage data by car index.
/// </summary>
public class MainGUI : MonoBehaviour
{
	public enum GUIMode { MAIN_MENU, THEME, STAGE, PRACTICE, TIMEATTACK, HOT, GARAGE }
	
	public static MainGUI instance;
	
	public GUIMode mode = GUIMode.MAIN_MENU;
	public GameObject[] pages = new GameObject[0];
	public string moreURL;
	
	public GarageSelect[] garageSelects = new GarageSelect[0];
	public string[] carNames;
	public int[] carPrices;
	public string[] carSpriteNames;
	public float[] carSpeeds;
	public float[] carPowers;
	public float[] carControls;
	
	public SmoothFollow followCamera;
	public float zoomDistance = 10f;
	public GameObject pausePanel;
	float cameraDistance;
	
	void Awake()
	{
		instance = this;
	}
	
	void Start()
	{
		// A scene starts unpaused, also when it was loaded from the pause panel.
		Time.timeScale = 1f;
		NGAdmob.Init();
		NGAdmob.Show();
		
		if(followCamera != null)
			cameraDistance = followCamera.wantedDistance;
		
		SetMode(mode);
	}
	
	public void SetMode(GUIMode mode)
	{
		this.mode = mode;
		// The other pages are hidden first, so the shown page's OnEnable sees them closed.
		for(int i = 0; i < pages.Length; i++)
			if(pages[i] != null && i != (int)mode)
				pages[i].SetActive(false);
		if((int)mode < pages.Length && pages[(int)mode] != null)
			pages[(int)mode].SetActive(true);
	}
	
	public void ClickedStart()
	{
		SetMode(GUIMode.THEME);
	}
	
	public void ClickedMore()
	{
		Application.OpenURL(moreURL);
	}
	
	/// <summary>
	/// A car is owned when its price is 0 or it was bought ("Car N" is 1); the buy button of a car
	/// not owned is red when the coins cover its price.
	/// </summary>
	public void RefreshGarage()
	{
		int coin = GameController.instance.GetGameCoin();
		int selected = RP3D.GetCarIndex();
		foreach(GarageSelect slot in garageSelects)
		{
			int i = slot.carIndex;
			slot.Show(carNames[i], carPrices[i], carSpriteNames[i], carSpeeds[i], carPowers[i], carControls[i]);
			
			bool owned = carPrices[i] == 0 || PlayerPrefs.GetInt("Car " + i) == 1;
			slot.Lock(!owned);
			if(owned)
				slot.HideBuyButton();
			else
				slot.ChangeBuyButton(carPrices[i] <= coin);
			slot.ShowSelect(i == selected);
		}
		
		pages[(int)GUIMode.GARAGE].GetComponent<GarageGUI>().Refresh();
	}
	
	public void SelectByCarIndex(int carIndex)
	{
		RP3D.ChangeCar(carIndex);
		RefreshGarage();
	}
	
	public void ZoomMove()
	{
		followCamera.ChangeDistance(zoomDistance);
	}
	
	public void ResetCamera()
	{
		followCamera.ChangeDistance(cameraDistance);
		followCamera.Rallback();
	}
	
	public void ClickGamePlayResume()
	{
		bool pause = Time.timeScale != 0;
		Time.timeScale = pause ? 0f : 1f;
		pausePanel.SetActive(pause);
	}
}
