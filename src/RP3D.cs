/*
 * Static game settings plus helpers: the selected car index is stored in PlayerPrefs, turned into
 * a name, and used to find that car's Car component on its parent object in the scene.
 */
using UnityEngine;
using NG;

public class RP3D {

	public static bool useOil = false;
	public static bool useHeart = false;
	public static bool showNotice = false;
	public const int maxStageChallenge = 8;
	public static int[] goldTimes = { 300, 135, 56, 150, 76, 66, 100, 230 };
	static int carIndex = 0;

	public static int GetCarIndex() {
		int index = PlayerPrefs.GetInt( "SelectedCar" );
		// A negative stored index falls back to car 0.
		if( index < 0 ) index = 0;
		return index;
	}

	public static void ChangeCar( int index ) {
		PlayerPrefs.SetInt( "SelectedCar", index );
		carIndex = index;
	}

	public static string GetCarName() {
		return "Car" + GetCarIndex();
	}

	void Start() {
	
	}

	// 텍스쳐 배열에 텍스쳐들 넣어주기 count는 텍스쳐의 개수
	public static void LoadTextures( Texture[] textures, string format, int count ) {
		for( int i = 0; i < count; i++ ) {
			// With format "Icon{0}" this loads Icon0 up to Icon(count-1); the array must hold at
			// least count entries.
			textures[ i ] = (Texture2D)Resources.Load( string.Format( format, i ), typeof( Texture2D ) );
		}
	}

	// Gets the Clius car.
	public static Car GetCliusCar() {
		GameObject obj = GameObject.Find( GetCarName() );
		if( obj == null ) return null;
		if( null == obj.transform.parent ) return null;
		return obj.transform.parent.GetComponent<Car>();
	}
}
