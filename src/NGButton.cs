/*
 * A clickable image element that draws its texture, or a separate disabled texture, and fires a
 * callback when its hit rectangle is clicked.
 */
using UnityEngine;

using NG;

public class NGButton : NGElement {
	public delegate void delegateResult(NGElement element);
	public delegateResult function;
	public Rect rtArea;
	protected bool enable = true;
	protected Texture textureDisable;
	
	public NGButton(){
	}
	
	public NGButton(NGGUI.LAYOUT layout, Rect rect, string textureName, delegateResult function, bool debug = false) : base(layout, rect, textureName, debug){
		this.function = function;
		// Rect is a struct, so the hit area is a copy of the drawn rect; later changes to rect do
		// not move it.
		this.rtArea = this.rect;
	}
	
	public NGButton(NGGUI.LAYOUT layout, Rect rect, string textureName, string textureDisableName, delegateResult function, bool debug = false) : base(layout, rect, textureName, debug){
		this.function = function;
		this.rtArea = this.rect;
		
		this.textureDisable = (Texture2D)Resources.Load(textureDisableName, typeof(Texture2D));
	}
	
	/// <summary>
	/// This overload lets the clickable area differ in position and size from the drawn image.
	/// </summary>
	public NGButton(NGGUI.LAYOUT layout, Rect rect, Rect rtArea, string textureName, delegateResult function) : base(layout, rect, textureName, false){
		this.function = function;
		this.rtArea = rtArea;
	}
	
	public void Enable(bool enable){
		this.enable = enable;
	}
	
	public override void DrawMe(bool showLog = false){
		if(!show) return;
		
		if(showLog){
			Debug.Log("rect = "+rect.ToString());
			Debug.Log("rtArea = "+rtArea.ToString());
		}
		
		if(enable){
			NGG.DrawTextureRatio(NGGUI.LAYOUT.LayoutLT, GetPosition(), texture, false);
			if(NGG.ButtonRatio(NGGUI.LAYOUT.LayoutLT, GetPosition(rtArea), null, false)){
				if(function != null && enable)
					function(this);
			}
		}
		else
		{
			NGG.DrawTextureRatio(NGGUI.LAYOUT.LayoutLT, GetPosition(), textureDisable, false);	
			// A disabled button still takes the click test, but the enable check below keeps
			// function from firing.
			if(NGG.ButtonRatio(NGGUI.LAYOUT.LayoutLT, GetPosition(rtArea), null, false)){
				if(function != null && enable)
					function(this);
			}
		}
	}
}
