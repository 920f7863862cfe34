/*
 * A button with on and off images that flips its state when pressed and then calls its callback
 * with itself.
 */
using UnityEngine;
using NG;

public class NGToggleButton : NGButton {

	string onTextureName;
	string offTextureName;
	Texture txOff;

	/// <summary>
	/// Buttons start in the on state.
	/// </summary>
	bool clicked = true;
	public bool showtest = false;

	public NGToggleButton() {
		
	}

	/// <summary>
	/// The on image goes to the base class as its texture; the off image is loaded separately.
	/// </summary>
	public NGToggleButton( NGGUI.LAYOUT layout, Rect rect, string onTextureName, string offTextureName, NGButton.delegateResult function = null, bool debug = false ) : base( layout, rect, onTextureName, function, debug ) {
		this.layout = layout;
		txOff = (Texture2D)Resources.Load( offTextureName, typeof( Texture2D ) );
		this.function = function;
	}

	public NGToggleButton( NGGUI.LAYOUT layout, Rect rect, Rect rtArea, string onTextureName, string offTextureName, NGButton.delegateResult function ) : base( layout, rect, rtArea, onTextureName, function ) {
		this.layout = layout;
		txOff = (Texture2D)Resources.Load( offTextureName, typeof( Texture2D ) );
		this.function = function;
	}

	public void On() {
		clicked = true;
	}

	public void Off() {
		clicked = false;
	}

	public bool IsOn() {
		return clicked;
	}

	public override void DrawMe( bool showLog = false ) {
		if( clicked ) {
			if( NGG.ButtonRatio( layout, GetPosition(), GetPosition( rtArea ), texture, true ) ) {
				if( function != null ) {
					// The state flips before the callback, so the callback sees the new state;
					// under NGTab the callback turns the pressed tab back on. Without a callback,
					// pressing changes nothing.
					Off();
					function( this );
				}
			}
		} else {
			if( NGG.ButtonRatio( layout, GetPosition(), GetPosition( rtArea ), txOff, true ) ) {
				if( function != null ) {
					On();
					function( this );
				}
			}
		}
	}
}
