using UnityEngine;
using System.Collections;

/// <summary>
/// NG Admob.
/// Admob 광고 관리
/// </summary>
public class NGAdmob : MonoBehaviour {
	
	/// <summary>
	/// Not read by CreateBanner, which always places the banner at bottom centre.
	/// </summary>
	public AdMobAdPlacement adPosition = AdMobAdPlacement.PLACEMENT_BOTTOM_CENTER;
	// Admob 광고 Object
	static private NGAdmob _instance;
	// 매니저를 실행 할 것인지	
	public static bool enable = true;
	static bool init = false;
	// 배너 ID
	static private string id = "ca-app-pub-0000000000000000/0000000000";
	
	/// <summary>
	/// Init this instance.
	/// Admob 광고 초기화
	/// </summary>
	public static void Init(){
		// Guards against repeated plugin initialisation; init is static and is never reset.
		if(init) return;
		
		// Admob 초기화 아이디를 넘겨줌.		
		print ("NGAdmob::Init");
		AdMobAndroid.init (id);
		init = true;
	}
	
	/// <summary>
	/// Creates the banner.
	/// Admob 광고 배너 생성
	/// </summary>
	public static void CreateBanner(){	
		print ("NGAdmob::CreateBanner");
		
		// No banner is created until Start has registered an instance, so calls made before that
		// do nothing.
		if(_instance == null || enable == false){
			return;
		}
		
		AdMobAndroid.createBanner (id, AdMobAndroidAd.AD_SMART_BANNER, AdMobAdPlacement.PLACEMENT_BOTTOM_CENTER);
	}
	
	/// <summary>
	/// Show this instance.
	/// 광고 보이기
	/// </summary>
	public static void Show(){
		if(enable == false){
			return;
		}
		
		Debug.Log ("NGAdmob:Show");
		
		CreateBanner();
	}
	
	/// <summary>
	/// Hide this instance.
	/// 광고 숨기기
	/// </summary>
	public static void Hide(){
		print ("NGAdmob::Hide");
		
		// Runs even when enable is false, so hiding always reaches the plugin.
		AdMobAndroid.hideBanner (true);
		Debug.Log ("AdmobManager:Hide");
	}
	
	static private string fullID = "ca-app-pub-0000000000000000/0000000001";
	public static void RequestInterstitial(){
		if(enable == false){
			return;
		}
		
		print ("NGAdmob::RequestInterstitial");
		AdMobAndroid.requestInterstital (fullID);
		Debug.Log ("AdmobManager:RequestInterstitial - "+fullID);
	}
	
	public static bool isInterstitialReady(){
		return AdMobAndroid.isInterstitalReady ();
	}
	
	public static void DisplayInterstitial(){
		if(enable == false){
			return;
		}
		
		AdMobAndroid.displayInterstital ();
		Debug.Log ("AdmobManager:DisplayInterstitial");
	}
	
	private void Start () {
        // A second copy destroys itself, keeping exactly one object across scene loads.
        if (_instance != null){
            Debug.LogError("NGAdmob is already exist.");
            Destroy(gameObject);
        }
		else
		{
        	_instance = this;
        	DontDestroyOnLoad(gameObject);
		}
	}
	
	static int fullTryCount = 5;
	public int maxTryCount;
	public static void ShowFull(){
		if (_instance == null || enable == false){
			return;
		}
		
		print("ShowFull "+fullTryCount);
		
		// The counter is reset before each request, so every ShowFull gets a fresh set of retries.
		fullTryCount = 0;
		RequestInterstitial();
		_instance.StartCoroutine(_instance.Display(0.5f));
	}
	
	/// <summary>
	/// Polls every delay seconds until the interstitial is ready or maxTryCount tries pass; with
	/// 0.5 s and maxTryCount 10 it waits at most about 5 s.
	/// </summary>
	IEnumerator Display(float delay){
		yield return new WaitForSeconds(delay);
		fullTryCount++;
		if(isInterstitialReady()){
			DisplayInterstitial();
		}else{
			// maxTryCount is read from this instance, and a value of 0 or 1 means only a single
			// check.
			if(fullTryCount < maxTryCount){
				StartCoroutine(Display(0.5f));
			}else{
				fullTryCount = 0;
			}
		}
	}
}
