using UnityEngine;

public class RenderQueueController : MonoBehaviour {
	public GameObject target;
	public int oldRenderQueue = 0;
	public int order = 0;

	public void ChangeTarget( GameObject obj ) {
		target = obj;
		// Draws relative to the target's render queue, offset by order, so it stays in front of or
		// behind it; without a renderer of its own, its children's renderers are set.
		int renderQueue = target.GetComponentInChildren<Renderer>().material.renderQueue + order;
		if( renderer ) {
			renderer.material.renderQueue = renderQueue;
		} else {
			foreach( Renderer child in GetComponentsInChildren<Renderer>() ) {
				child.material.renderQueue = renderQueue;
			}
		}
	}

	void Start() {
		if( target == null ) {
			if( renderer ) {
				oldRenderQueue = renderer.material.renderQueue;
				// Without a target, order is used as an absolute queue value; the old value is
				// kept only for a renderer on this object.
				renderer.material.renderQueue = order;
			} else {
				Renderer[] childRenderers = GetComponentsInChildren<Renderer>();
				foreach( Renderer child in childRenderers ) {
					child.material.renderQueue = order;
				}
			}
		} else {
			ChangeTarget( target );
		}
	}
}
