// Stand-in for the NGUI toolkit: the label, the sprite and NGUITools.AddChild as the game's scripts
// call them. Nothing is rendered; a host reads text, spriteName and fillAmount.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public float fillAmount = 1f;
}

public static class NGUITools
{
	// A copy of the prefab as a child of parent.
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = Object.Instantiate(prefab);
		go.transform.parent = parent.transform;
		return go;
	}
}
