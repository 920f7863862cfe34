using UnityEngine;

public class NGJson {

	private string[] data;

	public NGJson( string text ) {
		if( text == null ) {
			Debug.LogError( "NGJson text is null." );
			return;
		}

		// Splitting on closing braces gives one piece per object plus a trailing remainder, hence
		// the count minus one.
		data = text.Split( '}' );
	}

	public int GetCount() {
		return data.Length - 1;
	}

	public string GetData( int index, string key ) {
		if( data == null || data[ index ] == null )
			return null;

		// Finds the quoted key followed by a colon and space; quoted values have their quotes
		// removed, others run up to the next comma.
		string[] splitData = data[ index ].Split( new string[1] { "\"" + key + "\": " }, System.StringSplitOptions.None );
		if( splitData.Length > 1 && splitData[ 1 ] != null ) {
			string[] val = splitData[ 1 ].Split( ',' );
			if( val[ 0 ][ 0 ] == '\"' ) {
				string[] valString = val[ 0 ].Split( '\"' );
				val[ 0 ] = valString[ 1 ];
			}

			return val[ 0 ];
		} else {
			return string.Empty;
		}
	}
}
