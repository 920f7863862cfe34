/*
 * A text-field-like element: it draws a background texture, makes that texture clickable, and
 * draws its text scaled by NGG's ratio. When pw is set, the text is masked with one '*' per
 * character.
 */
using UnityEngine;

using NG;

public class NGEdit : NGElement {
	public delegate void delegateResult(NGElement element);
	public delegateResult function;
	string text;
	GUIStyle gs;
	
	bool pw;
	
	public NGEdit(NGGUI.LAYOUT layout, Rect rect, string textureName, string text, GUIStyle gs, delegateResult function = null, bool pw = false, bool debug = false) : base(layout, rect, textureName, debug){
		this.function = function;
		
		this.text = text;
		this.gs = gs;
		
		this.pw = pw;
	}
	
	public void ChangeText(string text){
		this.text = text;
	}
	
	public string GetText(){
		return text;
	}
	
	public override void DrawMe(bool showLog = false){
		if(!show) return;
		if(texture != null){
			NGG.DrawTextureRatio(NGGUI.LAYOUT.LayoutLT, GetPosition(), texture, false);
			if(NGG.ButtonRatio(NGGUI.LAYOUT.LayoutLT, GetPosition(), null, false)){
				if(function != null)
					function(this);
			}
		}
		
		GUIStyle gsTemp = new GUIStyle(gs);
		float ratio = NGG.GetRatio();
		// The font size follows the screen ratio; for example, size 20 at ratio 1.5 becomes 30.
		gsTemp.fontSize = (int)(gs.fontSize * ratio);
		
		string str = text;
		if(pw){
			str = string.Empty;
			for(int n = 0; n < text.Length; n++){
				str = str+"*";
			}
		}
		
		// The 20,14 inset is in unscaled units, so LabelRatio scales it together with the rect.
		NGG.LabelRatio(NGGUI.LAYOUT.LayoutLT, new Rect(GetPosition().x+20, GetPosition().y+14, GetPosition().width, GetPosition().height), str, gsTemp);
	}
}
