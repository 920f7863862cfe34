using UnityEngine;

public class NGMath {
	public const float E = 0.05f;

	// 값이 거의 같은지 확인하는 함수
	public static bool Equal( Vector3 a, Vector3 b, float epsilon = E ) {
		return Equal( a.x, b.x, epsilon ) &&
				Equal( a.y, b.y, epsilon ) &&
				Equal( a.z, b.z, epsilon );
	}

	public static bool Equal( float a, float b, float epsilon = E ) {
		return b - epsilon < a && a < b + epsilon;
	}

	// -180 <= 각도 <= 180로 되게 계산
	public static float Angle180( Vector3 from, Vector3 to ) {
		float returnVal = Vector3.Angle( from, to );
		// The sign comes from the z axis, so this suits vectors in the x,y plane.
		returnVal *= AngleDir( from, to, new Vector3( 0, 0, 1 ) );		// 방향 산출

		return returnVal;
	}

	// 들어온 값을 -180보다 크고 180보다 작은 값으로 보정
	public static float Angle180( float angle ) {
		Debug.Log( "Angle180 angle = " + angle );
		float returnVal = angle;
		// Example: 370 becomes 10 and -190 becomes 170; exactly 180 becomes -180.
		while( 180 <= returnVal || returnVal < -180 ) {
			returnVal -= 360 * Mathf.Sign( returnVal );
		}
		Debug.Log( "Angle180 newAngle = " + returnVal );

		return returnVal;
	}

	// x,z 평면에서 0 ~ 180 또는 0 ~ -180 의 값이 나오는 Angle
	public static float ContAngle180( Vector3 fwd, Vector3 targetDir ) {
		// x,z 평면에 투영
		fwd = new Vector3( fwd.x, 0f, fwd.z );
		targetDir = new Vector3( targetDir.x, 0f, targetDir.z );

		float returnVal = Vector3.Angle( fwd, targetDir );
		// x,z 평면에서 방향을 산출
		returnVal *= AngleDir( fwd, targetDir, Vector3.up );

		return returnVal;
	}

	// x,z 평면에서 0 ~ 360 의 연속된 값이 나오는 Angle
	public static float ContAngle( Vector3 fwd, Vector3 targetDir ) {
		float returnVal = Vector3.Angle( fwd, targetDir );

		if( AngleDir( fwd, targetDir, Vector3.up ) == -1 ) {
			// The angle is measured clockwise around up: 90 the other way gives 270; a result of
			// almost 360 wraps to 0.
			returnVal = 360.0f - returnVal;

			if( returnVal > 359.9999f )
				returnVal -= 360.0f;

			return returnVal;
		} else {
			return returnVal;
		}
	}

	// 방향 확인 함수 up축 방향
	public static int AngleDir( Vector3 fwd, Vector3 targetDir, Vector3 up ) {
		Vector3 perp = Vector3.Cross( fwd, targetDir );
		float dir = Vector3.Dot( perp, up );

		// Parallel or opposite vectors give 0.
		if( dir > 0.0 ) {
			return 1;
		} else if( dir < 0.0 ) {
			return -1;
		} else {
			return 0;
		}
	}

	void Start() {

	}

	void Update() {

	}
}
