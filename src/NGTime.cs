/*
 * Draws a centisecond count as mm:ss or mm:ss:cc from eleven textures loaded through a format
 * string, digits 0 to 9 plus a separator at index 10. Each glyph is placed right after the
 * previous one using that texture's own width plus the gap, so digit images of differing widths
 * still line up.
 */
using UnityEngine;
using NG;

public class NGTime : NGElement {

	int centiSecond;						// 1/100초 단위
	int gap;
	Texture[] txNum;
	bool showCentisecond = true;

	public NGTime( NGGUI.LAYOUT layout, Rect rect, string format, int centiSecond, int gap = 0, bool showCentisecond = true ) : base( layout, rect, null ) {
		this.centiSecond = centiSecond;
		this.gap = gap;
		this.showCentisecond = showCentisecond;

		txNum = new Texture[ 11 ];
		for( int i = 0; i < 11; i++ ) {
			txNum[ i ] = (Texture2D)Resources.Load( string.Format( format, i ), typeof( Texture2D ) );
		}
	}

	public void ChangeTime( int centiSecond ) {
		this.centiSecond = centiSecond;
	}

	public override void DrawMe( bool showLog = false ) {
		// Example: 7512 gives minute 1, second 15 and remainder 12.
		int minute = centiSecond / 100 / 60;
		int second = centiSecond / 100 % 60;
		int remainderSecond = centiSecond % 100;
		// Only the position's x and y are used; glyph sizes come from the textures.
		Rect rect = GetPosition();

		float plusX = rect.x;
		// This local shadows the element's layout field, so every glyph uses the left-top layout
		// whatever was given at construction.
		NGGUI.LAYOUT layout = NGGUI.LAYOUT.LayoutLT;

		NGG.DrawTextureRatio( NGGUI.LAYOUT.LayoutLT, new Rect( plusX, rect.y, txNum[ minute / 10 ].width, txNum[ minute / 10 ].height ), txNum[ minute / 10 ] );
		plusX += txNum[ minute / 10 ].width + gap;
		NGG.DrawTextureRatio( layout, new Rect( plusX, rect.y, txNum[ minute % 10 ].width, txNum[ minute % 10 ].height ), txNum[ minute % 10 ] );
		plusX += txNum[ minute % 10 ].width + gap;
		NGG.DrawTextureRatio( layout, new Rect( plusX, rect.y, txNum[ 10 ].width, txNum[ 10 ].height ), txNum[ 10 ] );
		plusX += txNum[ 10 ].width + gap;
		NGG.DrawTextureRatio( layout, new Rect( plusX, rect.y, txNum[ second / 10 ].width, txNum[ second / 10 ].height ), txNum[ second / 10 ] );
		plusX += txNum[ second / 10 ].width + gap;
		NGG.DrawTextureRatio( layout, new Rect( plusX, rect.y, txNum[ second % 10 ].width, txNum[ second % 10 ].height ), txNum[ second % 10 ] );

		// 1/100 초를 보여준다면
		if( showCentisecond ) {
			// The advance past the last second digit is only applied when more glyphs follow.
			plusX += txNum[ second % 10 ].width + gap;
			NGG.DrawTextureRatio( layout, new Rect( plusX, rect.y, txNum[ 10 ].width, txNum[ 10 ].height ), txNum[ 10 ] );
			plusX += txNum[ 10 ].width + gap;
			NGG.DrawTextureRatio( layout, new Rect( plusX, rect.y, txNum[ remainderSecond / 10 ].width, txNum[ remainderSecond / 10 ].height ), txNum[ remainderSecond / 10 ] );
			plusX += txNum[ remainderSecond / 10 ].width + gap;
			NGG.DrawTextureRatio( layout, new Rect( plusX, rect.y, txNum[ remainderSecond % 10 ].width, txNum[ remainderSecond % 10 ].height ), txNum[ remainderSecond % 10 ] );
		}
	}
}
