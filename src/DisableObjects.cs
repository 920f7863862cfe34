/*
 * Hides all Renderers under theObject while colliders are inside this trigger, and shows them
 * again once every one has left.
 */
using UnityEngine;

public class DisableObjects : MonoBehaviour {

	public GameObject theObject;
	private Renderer[] renders;
	private int inside = 0;
	
	// Use this for initialization
	void Start () {
		Component[] comps = theObject.transform.GetComponentsInChildren(typeof(Renderer));
		renders = new Renderer[comps.Length];
		for (int i = 0; i < comps.Length; i++)
			renders[i] = comps[i] as Renderer;
		if (renders == null)
			renders = new Renderer[0];
	}
	
	void OnTriggerEnter(){
		inside++;
		foreach (Renderer r in renders)
			r.enabled = false;
	}
	
	void OnTriggerExit(){
		// The count is decremented first and the renderers are re-enabled only when it is no
		// longer positive, so two overlapping colliders need two exits.
		if (--inside > 0)
			return;
		foreach (Renderer r in renders)
			r.enabled = true;
	}
}
