using UnityEngine;

/// <summary>
/// Base for labels that must redraw whenever their object is enabled; subclasses override Refresh.
/// </summary>
public class EnableGUI : MonoBehaviour 
{
	public virtual void Refresh()
	{
		print("EnableGUI::Refresh");
	}
	
	void OnEnable()
	{
		Refresh();
	}
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
