/*
 * Static drawing helpers for Unity's immediate-mode GUI, called while the GUI is being drawn. Most
 * calls take a rect in design units, may multiply it by a ratio, and then pass it through Layout.
 * Layout anchors the rect against the real screen size via NGGUI.Layout and floors the result to
 * whole pixels. The Ratio variants use the shared ratio set by SetRatio. Buttons are a texture
 * drawn first, with an unstyled GUI.Button over it that only reports clicks.
 */
using UnityEngine;

public class NGG {
	public static int m_nState = 0;
	static float ratioW = 0;
	static float ratioH;
	
	/// <summary>
	/// Only the height ratio is stored. Every Ratio helper scales x, y, width and height by this
	/// one value, which keeps the aspect ratio.
	/// </summary>
	public static void SetRatio(float r){
		ratioH = r;
	}
	
	public static float GetRatio(){
		return ratioH;
	}
	
	public static void Label(NG.NGGUI.LAYOUT layoutType, Rect rect, string text, GUIStyle style){
		Rect rt = Layout (layoutType, rect);
		GUI.Label (rt, text, style);
	}
	
	public static void LabelRatio(NG.NGGUI.LAYOUT layoutType, Rect rect, string text, GUIStyle style){
		Rect rt = Layout (layoutType, RectByScale(rect.x, rect.y, rect.width, rect.height, ratioH));
		GUI.Label (rt, text, style);
	}
	
	public static void DrawTextureRatio(NG.NGGUI.LAYOUT layoutType, Rect rect, Texture texture, bool showDebug = false){
		// A zero width or height falls back to the texture's own size, taken in design units and
		// scaled afterwards.
		if(rect.width == 0){
			rect.width = texture.width;
		}
		
		if(rect.height == 0){
			rect.height = texture.height;
		}
		
		DrawTexture(layoutType, rect, texture, ratioH, showDebug);
	}
	
	public static void DrawTexture(NG.NGGUI.LAYOUT layoutType, Rect rect, Texture texture){
		Rect rt = Layout (layoutType, rect);
		GUI.DrawTexture (rt, texture);
	}
	
	public static Rect DrawTexture(NG.NGGUI.LAYOUT layoutType, Rect rect){
		Rect rt = Layout (layoutType, rect);
		return rt;
	}
	
	public static void DrawTexture(NG.NGGUI.LAYOUT layoutType, Rect rect, Texture texture, float ratio, bool showDebug = false){
		Rect rt = new Rect(rect.x*ratio, rect.y*ratio, rect.width*ratio, rect.height*ratio);
		Rect rtLayout = Layout (layoutType, rt);
		if(showDebug){
			Debug.Log("rt = "+rtLayout);
		}
		GUI.DrawTexture (rtLayout, texture);
	}
	public static void DrawTexture(NG.NGGUI.LAYOUT layoutType, Rect rect, Texture texture, float ratioW, float ratioH){
		Rect rt = new Rect(rect.x*ratioW, rect.y*ratioH, rect.width*ratioW, rect.height*ratioH);
		Rect rtLayout = Layout (layoutType, rt);
		GUI.DrawTexture (rtLayout, texture);
	}
	
	public static bool Button(NG.NGGUI.LAYOUT layoutType, Rect rect, Texture texture){
		Rect rt = Layout (layoutType, rect);
		GUIStyle gs = new GUIStyle ();
		gs.stretchWidth = true;
		return GUI.Button (rt, texture, gs);
	}
	
	public static bool Button(NG.NGGUI.LAYOUT layoutType, Rect rect, Texture texture, float ratio){
		Rect rt = new Rect(rect.x*ratio, rect.y*ratio, rect.width*ratio, rect.height*ratio);
		Rect rtLayout = Layout (layoutType, rt);
		GUIStyle gs = new GUIStyle ();
		
		if(texture != null){
			GUI.DrawTexture(rtLayout, texture);
		}
		// An empty GUIStyle draws nothing, so the button is an invisible hit area over the
		// texture.
		return GUI.Button (rtLayout, (Texture)null, gs);
	}
	
	public static bool Button(NG.NGGUI.LAYOUT layoutType, Rect rect, Texture texture, float ratioW, float ratioH){
		Rect rt = new Rect(rect.x*ratioW, rect.y*ratioH, rect.width*ratioW, rect.height*ratioH);
		Rect rtLayout = Layout (layoutType, rt);
		GUIStyle gs = new GUIStyle ();
		gs.stretchWidth = true;
		gs.stretchHeight = true;
		gs.imagePosition = ImagePosition.ImageLeft;
		return GUI.Button (rtLayout, texture, gs);
	}
	
	public static bool ButtonRatio(NG.NGGUI.LAYOUT layoutType, Rect rect, Texture texture, bool log = false){
		// Scaling happens before layout, so anchor insets are scaled too: at ratio 2, a 10-unit
		// inset becomes 20 pixels.
		Rect rt = new Rect(rect.x*ratioH, rect.y*ratioH, rect.width*ratioH, rect.height*ratioH);
		Rect rtLayout = Layout (layoutType, rt);
		GUIStyle gs = new GUIStyle ();
		
		if(texture != null){
			GUI.DrawTexture(rtLayout, texture);
		}
		
		return GUI.Button (rtLayout, (Texture)null, gs);
	}
	
	public static bool ButtonRatio(NG.NGGUI.LAYOUT layoutType, Rect rect, Rect rtArea, Texture texture, bool log = false){
		Rect rt = new Rect(rect.x*ratioH, rect.y*ratioH, rect.width*ratioH, rect.height*ratioH);
		Rect rtLayout = Layout (layoutType, rt);
		
		// An all-zero area means the drawn rect is also used as the hit area.
		if(rtArea.Equals(new Rect(0, 0, 0, 0))){
			rtArea = rect;
		}
		
		Rect rtAreaLayout = Layout (layoutType, new Rect(rtArea.x*ratioH, rtArea.y*ratioH, rtArea.width*ratioH, rtArea.height*ratioH));
		GUIStyle gs = new GUIStyle ();
		
		if(texture != null){
			GUI.DrawTexture(rtLayout, texture);
		}
		
		return GUI.Button (rtAreaLayout, (Texture)null, gs);
	}
	
	public static Rect RectAdd(Rect a, Rect b){
		return new Rect (a.x+b.x, a.y+b.y, a.width+b.width, a.height + b.height);
	}
	
	public static Rect RectByScale(float x, float y, float width, float height, float ratio){
		return new Rect (x*ratio, y*ratio, width*ratio, height*ratio);
	}
	
	public static Rect RectByScale(float x, float y, float width, float height, float ratioWidth, float ratioHeight){
		return new Rect (x*ratioWidth, y*ratioHeight, width*ratioWidth, height*ratioHeight);
	}
	
	/// <summary>
	/// Places rect against the full screen and floors each component. For example, RightBottom with
	/// rect (10,10,100,50) on a 1280x720 screen gives (1170,660,100,50).
	/// </summary>
	public static Rect Layout(NG.NGGUI.LAYOUT layoutType, Rect rect){
		NG.NGRect rt = NG.NGGUI.Layout (layoutType, new NG.NGRect(rect.x, rect.y, rect.width, rect.height), new NG.NGSize(Screen.width, Screen.height));
		return new Rect(Mathf.FloorToInt(rt.x), Mathf.FloorToInt(rt.y), Mathf.FloorToInt(rt.width), Mathf.FloorToInt(rt.height));
	}
}
