/*
 * Draws a texture that can be hidden permanently or made to blink, timing the cycle by frame time
 * accumulated while drawn.
 */
using UnityEngine;
using NG;

public class NGImage : NGElement {

	private bool hide = false;

	// 점멸관련 변수
	private float playTime = 0f;
	private float blinkOnTime = 0f;
	private float blinkOffTime = 0f;

	// blinkOnTime : 점멸시 보여지는 시간, blinkOffTime : 점멸시 숨겨지는 시간. 0이 들어가면 보여준다. 
	public NGImage( NGGUI.LAYOUT layout, Rect rect, string textureName = null, float blinkOnTime = 0f, float blinkOffTime = 0f ) : base( layout, rect, textureName ) {
		this.blinkOnTime = blinkOnTime;
		this.blinkOffTime = blinkOffTime;
	}

	public void Hide() {
		hide = true;
	}

	public override void DrawMe( bool showLog = false ) {
		if( hide ) return;
		if( texture == null ) return;

		// t is the fraction through the current cycle, and the off part comes first: with on 1 and
		// off 0.5 it is hidden for the first third of each 1.5 second cycle.
		float t = playTime / ( blinkOnTime + blinkOffTime ) - (int)( playTime / ( blinkOnTime + blinkOffTime ) );
		bool visible = ( blinkOffTime / ( blinkOnTime + blinkOffTime ) ) < t;

		if( blinkOnTime == 0 && blinkOffTime == 0 ) visible = true;

		if( visible )
			NGG.DrawTextureRatio( NGGUI.LAYOUT.LayoutLT, GetPosition(), texture );

		playTime += Time.deltaTime;
	}
}
