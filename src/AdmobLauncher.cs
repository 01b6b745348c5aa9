using UnityEngine;

public class AdmobLauncher : MonoBehaviour {

	//Tipo de AD que se desea realizar
	public AdType adType = AdType.BANNER;

	//Id del banner
	public string adIdBanner = "ca-app-pub-XXXXXXXXXXXXXXXX/XXXXXXXXXX";
	//id del intersticial
	public string adIdInterstitial = "ca-app-pub-XXXXXXXXXXXXXXXX/YYYYYYYYYY";

	public AdMobAdPlacement alignment = AdMobAdPlacement.BOTTOM_CENTER;

	public enum AdType{
		BANNER,
		INTERSTITIAL
	}

	/// <summary>
	/// Static, so it is shared by every instance and survives scene reloads: the interstitial is
	/// displayed at most once per app run.
	/// </summary>
	static private bool requestDisplayInterstitial = true;

    // Use this for initialization
    void Start () {
		if(adType==AdType.BANNER){
			AdMobAndroid.init ("com.melocotonwars."+adIdBanner);
			AdMobAndroid.createBanner (adIdBanner, AdMobAndroidAd.Phone, alignment);
		}else if(adType==AdType.INTERSTITIAL){
			AdMobAndroid.requestInterstital(adIdInterstitial);
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Polled each frame because the interstitial loads asynchronously after Start requests it;
		// the flag is cleared right after display so it is not shown again.
		if (adType == AdType.INTERSTITIAL && requestDisplayInterstitial && AdMobAndroid.isInterstitalReady()) {
			AdMobAndroid.displayInterstital();
			requestDisplayInterstitial = false;
		}	
	}
}
