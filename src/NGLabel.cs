/*
 * Draws a text label with a given GUI style at the element's position, skipping it when hidden.
 */
using UnityEngine;
using NG;

public class NGLabel : NGElement {

	public Rect rtArea;				// 영역 (스타일을 적용할때 배경이 적용되는 영역)
	protected Texture textureDisable;

	private string text;
	private GUIStyle gs;

	public NGLabel( NGGUI.LAYOUT layout, Rect rect, string text, GUIStyle gs, bool debug = false ) : base( layout, rect, string.Empty, debug ) {
		// Within this class rtArea is only logged; it starts as the whole rect.
		rtArea = this.rect;										// 영역을 설정하지 않으면 전체 영역으로 설정
		this.text = text;
		this.gs = gs;
	}

	public override void DrawMe( bool showLog = false ) {
		if( !show ) return;

		if( showLog ) {
			Debug.Log( "rect = " + rect );
			Debug.Log( "rtArea = " + rtArea );
		}

		NGG.Label( NGGUI.LAYOUT.LayoutLT, GetPosition(), text, gs );
	}
}
