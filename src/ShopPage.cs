using UnityEngine;

/// <summary>
/// Shop page handlers with empty bodies.
/// </summary>
public class ShopPage : MonoBehaviour
{
	public void OnClickBuyNoAd()
	{
	}
	
	void OnEnable()
	{
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
