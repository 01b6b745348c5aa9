using UnityEngine;

public class AdmobLauncherInterstitial : MonoBehaviour {

	//Tipo de AD que se desea realizar
	public AdType adType = AdType.BANNER;

	private bool showBanner;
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
	/// Static, shared with no other class: one interstitial per app run across all instances of
	/// this component.
	/// </summary>
	static private bool requestDisplayInterstitial = true;

    // Use this for initialization
    void Start () {
		// Random.Range with ints excludes the maximum, so values are 0 to 9 and only 7, 8, 9 pass:
		// three in ten.
		showBanner = (Random.Range(0, 10)>6); //el 30% de las partidas que termine aparecera el anuncio
		
		if(showBanner){
			if(adType==AdType.BANNER){
				Debug.Log("muestro banner");
				AdMobAndroid.init ("com.melocotonwars."+adIdBanner);
				AdMobAndroid.createBanner (adIdBanner, AdMobAndroidAd.Phone, alignment);
			}else if(adType==AdType.INTERSTITIAL){
				AdMobAndroid.requestInterstital(adIdInterstitial);
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		// Checking showBanner keeps a ready interstitial requested elsewhere from being shown on a
		// round that lost the roll.
		if (showBanner && adType == AdType.INTERSTITIAL && requestDisplayInterstitial && AdMobAndroid.isInterstitalReady()) {
			AdMobAndroid.displayInterstital();
			requestDisplayInterstitial = false;
		}	
	}
}
