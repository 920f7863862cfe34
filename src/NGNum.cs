/*
 * Draws a non-negative integer as a row of digit textures loaded from a format string, either
 * growing rightward from the element's left edge or, when reversed, leftward from its right edge,
 * with a fixed gap between digits.
 */
using UnityEngine;
using NG;

public class NGNum : NGElement {

	int number;
	int gap;
	Texture[] txNum;
	bool reverse;

	public NGNum( NGGUI.LAYOUT layout, Rect rect, string format, int number, int gap = 0 , bool reverse = false) : base( layout, rect, null ) {
		ChangeNumber( number );
		this.gap = gap;
		this.reverse = reverse;

		txNum = new Texture[ 10 ];
		for( int i = 0 ; i < 10 ; i++ ) {
			txNum[ i ] = (Texture2D)Resources.Load( string.Format( format, i ), typeof( Texture2D ) );
		}
	}

	// 숫자 리턴
	public int GetNumber() {
		return number;
	}

	// 숫자 바꿔주기
	public void ChangeNumber( int number ) {
		// Negative values are logged and ignored, keeping the previous number; a negative value
		// passed to the constructor leaves it at 0.
		if( number < 0 ) {
			Debug.Log( "number = " + number );
			return;
		}
		this.number = number;
	}

	public override void DrawMe( bool showLog = false ) {
		int numberLen = number.ToString().Length;
		float plusX = 0.0f;

		if( reverse ) {
			// 숫자 자릿수만큼 그려냄 -> 오른쪽 정렬
			for( int i = 0; i < numberLen; i++ ) {
				// Digits come least significant first: 405 draws 5 at the right edge, then 0 and
				// 4, each further left by its width plus the gap.
				int currNumber = number / ( int )Mathf.Pow( 10, i ) % 10;
				Rect rect = GetPosition();
				// 오른쪽 아래 정렬
				rect.x = rect.x + rect.width;
				rect.width = txNum[ currNumber ].width;
				rect.height = txNum[ currNumber ].height;

				plusX += rect.width;
				rect.x = rect.x - plusX;

				NGG.DrawTextureRatio( NGGUI.LAYOUT.LayoutLT, rect, txNum[ currNumber ] );

				plusX += gap;
			}
		} else {
			// 숫자 자릿수만큼 그려냄 -> 왼쪽 정렬
			for( int i= numberLen - 1; 0 <= i ; i-- ) {
				int currNumber = number / ( int )Mathf.Pow( 10, i ) % 10;
				Rect rect = GetPosition();
				rect.x = rect.x + plusX;
				rect.width = txNum[ currNumber ].width;
				rect.height = txNum[ currNumber ].height;

				NGG.DrawTextureRatio( NGGUI.LAYOUT.LayoutLT, rect, txNum[ currNumber ] );

				plusX += txNum[ currNumber ].width + gap;
			}
		}
	}
}
