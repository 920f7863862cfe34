/*
 * One car slot in the garage list: Show fills its name, price, sprite and stat bars, other calls
 * toggle the lock, the selection and the buy-button look, and clicks on unlocked slots tell
 * MainGUI to select carIndex.
 */
using UnityEngine;

public class GarageSelect : MonoBehaviour 
{	
	public int carIndex = 0;
	public int price = 5000;
	
	public UISprite m_uspCar;
	public UISprite m_uspSpeed;
	public UISprite m_uspBreak;
	public UISprite m_uspControl;
	public UISprite m_uspLock;
	public UISprite m_uspBuy;
	public UILabel	m_ulbCarName;
	public UILabel 	m_ulbCarPrice;
	public UISprite  m_uspSelect;
	
	public CarBuyButton m_pBuyBtn;
	
	public void Show(string carName, int price, string spriteName, float speed, float power, float control)
	{
		print("spriteName = " + spriteName);
		this.price = price;
		m_ulbCarName.text = carName;
		m_ulbCarPrice.text = price.ToString();
		m_uspCar.spriteName = spriteName;
		// Stats are taken on a 0 to 100 scale, so a speed of 75 becomes a fill of 0.75.
		m_uspSpeed.fillAmount = speed * 0.01f;
		m_uspBreak.fillAmount = power * 0.01f;		
		m_uspControl.fillAmount = control * 0.01f;
	}
	
	public void Lock(bool isLock)
	{
		m_uspLock.gameObject.SetActive(isLock);
	}
	
	public void ShowSelect(bool isSelect)
	{
		m_uspSelect.gameObject.SetActive(isSelect);
	}
	
	public void ChangeBuyButton(bool canBuy)
	{
		// Only swaps the button sprite between red and grey; it does not hide or disable the
		// button.
		if(canBuy) m_uspBuy.spriteName = "bttn_BuyRed_001";
		else m_uspBuy.spriteName = "bttn_BuyGrey_001";
	}
	
	public void HideBuyButton()
	{
		m_uspBuy.gameObject.SetActive(false);	
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	void OnClick()
	{
		// A visible lock icon blocks selection.
		if(m_uspLock.gameObject.activeSelf) return;
		
		MainGUI.instance.SelectByCarIndex(carIndex);
	}
}
