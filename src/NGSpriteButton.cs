/*
 * A clickable button whose image cycles through a sprite sequence; Update advances the frame from
 * elapsed time, and DrawMe draws the current frame and invokes the callback when pressed.
 */
using UnityEngine;
using NG;

public class NGSpriteButton : NGElement {

	public delegate void delegateResult( NGElement element );

	protected int countImage;
	protected Texture[] txImages;
	protected float fps;					// 스프라이트 애니메이션의 fps
	protected int currIndex;				// 현재 스프라이트 태그의 이미지 인덱스
	protected float playTime;				// fps시간 계산용

	public delegateResult function;

	public NGSpriteButton( NGGUI.LAYOUT layout, Rect rect, delegateResult function, string format, int count, float fps = 20.0f ) : base( layout, rect, null ) {
		countImage = count;
		this.function = function;
		this.fps = fps;

		txImages = new Texture[ count ];
		RP3D.LoadTextures( txImages, format, count );
	}

	public override void Show( bool show ) {
		this.show = show;
		// Hiding resets the animation clock, so the sequence restarts near its first frame at the
		// next Update after being shown again.
		if( !show )
			playTime = 0f;
	}

	public override void DrawMe( bool showLog = false ) {
		if( !show ) return;

		NGG.DrawTextureRatio( layout, rect, CurrImage() );

		if( NGG.ButtonRatio( layout, rect, CurrImage() ) ) {
			function( this );
		}
	}

	public void Update( float dt ) {
		if( !show ) return;

		playTime += dt;
		// Example: at 20 fps with 8 images, 0.5 seconds gives frame 10 % 8 = 2.
		currIndex = ( int )( playTime * fps ) % countImage;
	}

	// 현재 이미지 돌려보낸다.
	protected Texture CurrImage() {
		return txImages[ currIndex ];
	}
}
