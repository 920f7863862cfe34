/*
 * Groups toggle buttons so one is on: each added button also calls ClickedTabButton when clicked,
 * which turns it on and the rest off.
 */
using UnityEngine;
using NG;

public class NGTab : NGElement {

	private NGElement clickedButton;

	public NGTab( NGGUI.LAYOUT layout, Rect rect ) : base( layout, rect, null ) {
	}

	/// <summary>
	/// The selected tab is drawn last so it lies above the others.
	/// </summary>
	public override void DrawChils() {
		if( childs.Count <= 0 ) return;

		for( int i = childs.Count - 1 ; 0 <= i ; i-- ) {
			NGElement child = childs[ i ];
			if( clickedButton != child )
				child.Draw();
		}
		clickedButton.Draw();
	}

	public void Add( NGToggleButton element ) {
		base.Add( element );
		element.function += ClickedTabButton;
		// Each addition reselects the first tab.
		ClickedTabButton( childs[ 0 ] );
	}

	// 0부터 시작하는 번호 넣어주면 된다.
	public void ClickTab( int index ) {
		if( 0 <= index && index < childs.Count )
			ClickedTabButton( childs[ index ] );
	}

	private void ClickedTabButton( NGElement toggle ) {
		clickedButton = toggle;
		foreach( NGToggleButton child in childs ) {
			if( child == toggle ) {
				child.On();
			} else {
				child.Off();
			}
		}
	}
}
