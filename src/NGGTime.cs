/*
 * Draws an elapsed time as mm:ss or mm:ss:cc from digit textures loaded by name, at offsets built
 * from the digit and separator widths given at construction. The constructor also sets NGG's
 * drawing ratio from the screen height, and Draw splits a centisecond count into two-digit fields
 * and fetches each digit through GetTimeTexture.
 */
using UnityEngine;
using NG;

public class NGGTime {

	public Texture txTimeColon;
	public Texture[] txTimeNums = new Texture[ 10 ];

	private NGSize sizeNum, sizeCol;
	private Rect rtDrawCol;
	private bool showCentisecond = true;

	public NGGTime( string timeTxName, NGSize sizeNum, NGSize sizeCol, Rect rtDrawCol, bool showCentisecond = true ) {
		NGG.SetRatio( Screen.height / 800f );

		// The separator is the name with 10 appended; the digits use the name with 0 to 9
		// appended.
		txTimeColon = (Texture2D)Resources.Load( timeTxName + "10", typeof(Texture2D) );
		for( int i = 0; i < 10; i++ ) {
			txTimeNums[ i ] = (Texture2D)Resources.Load( timeTxName + i, typeof(Texture2D) );
		}

		this.sizeNum = sizeNum;
		this.sizeCol = sizeCol;
		this.rtDrawCol = rtDrawCol;
		this.showCentisecond = showCentisecond;
	}

	// 그림으로 시간 그려주기
	// centisecond : 100분의 1초로 시간을 나타낸 값. 3분 52초 55가 경과되었으면 (3 * 60 + 52) * 100 + 55를 넣어준다.
	public void Draw( NGGUI.LAYOUT layout, Rect rect, int centisecond ) {
		int minute;
		int second;
		int remainderSecond;
		int sizeTimeNumsW;
		int sizeTimeColW;

		// Example: 23255 gives minute 3, second 52 and remainder 55; 100 or more minutes push
		// minute / 10 above 9, where GetTimeTexture returns null.
		minute = centisecond / 100 / 60;
		second = centisecond / 100 % 60;
		remainderSecond = centisecond % 100;

		sizeTimeNumsW = (int)sizeNum.width;
		sizeTimeColW = (int)sizeCol.width;

		// 분 그리기
		NGG.DrawTextureRatio( layout, new Rect( rect.x, rect.y, rect.width, rect.height ), GetTimeTexture( minute / 10 ) );
		NGG.DrawTextureRatio( layout, new Rect( rect.x + sizeTimeNumsW, rect.y, rect.width, rect.height ), GetTimeTexture( minute % 10 ) );
		// Digits sit at multiples of the digit width plus one separator width per separator before
		// them; separators are shifted and sized by rtDrawCol instead of rect.
		NGG.DrawTextureRatio( layout, new Rect( rect.x + sizeTimeNumsW * 2 + rtDrawCol.x, rect.y + rtDrawCol.y, rtDrawCol.width, rtDrawCol.height ), txTimeColon );
		// 초 그리기
		NGG.DrawTextureRatio( layout, new Rect( rect.x + sizeTimeNumsW * 2 + sizeTimeColW, rect.y, rect.width, rect.height ), GetTimeTexture( second / 10 ) );
		NGG.DrawTextureRatio( layout, new Rect( rect.x + sizeTimeNumsW * 3 + sizeTimeColW, rect.y, rect.width, rect.height ), GetTimeTexture( second % 10 ) );

		if( showCentisecond ) {
			// 1/100 드로잉
			NGG.DrawTextureRatio( layout, new Rect( rect.x + sizeTimeNumsW * 4 + sizeTimeColW + rtDrawCol.x, rect.y + rtDrawCol.y, rtDrawCol.width, rtDrawCol.height ), txTimeColon );
			NGG.DrawTextureRatio( layout, new Rect( rect.x + sizeTimeNumsW * 4 + sizeTimeColW * 2, rect.y, rect.width, rect.height ), GetTimeTexture( remainderSecond / 10 ) );
			NGG.DrawTextureRatio( layout, new Rect( rect.x + sizeTimeNumsW * 5 + sizeTimeColW * 2, rect.y, rect.width, rect.height ), GetTimeTexture( remainderSecond % 10 ) );
		}
	}

	// 시간텍스쳐 얻기
	private Texture GetTimeTexture( int t ) {
		Texture texture = null;
		if( 0 <= t && t < 10 ) {
			texture = txTimeNums[ t ];
		}

		return texture;
	}
}
