/*
 * Provides PrintDebug, which prints text only while showDebug is set.
 */
using UnityEngine;

public class NScript : MonoBehaviour {

	public bool showDebug = false;		// 테스트용 출력문 출력 여부
	public bool showLog = false;
	string log;

	public void PrintDebug( string text ) {
		if( showDebug )
			print( text );
	}
}
