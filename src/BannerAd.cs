using UnityEngine;
using UnityEngine.UI;
#if UNITY_ANDROID
using AudienceNetwork;
using System.Collections;
public class BannerAd : MonoBehaviour {
	//Your Ad Codes AdMob START >>>>
	public const string AdMob_ID_Banner = "YOUR_ADMOB_BANNER_UNIT_ID";

	//Defines
	public GoogleMobileAdBanner BannerSMART;
	//Your Ad Codes AdMob END<<<<

	//Your Ad Codes FAN Start>>>>
	private AdView adViewBanner;
	private AdPosition currentAdViewPosition;
	//Your Ad Codes FAN END<<<<

	//Your Methos Timers used to switch network
	private float FanTimer = 20f;//Starts at 20 second timer
	private float AdMobTimer = 85f;//Starts at 85 second timer
	//Your Methos Timers used to switch network END<<<<

	private void Awake(){
		//Call FAN BannerAD START
		StartCoroutine(BannerAd_FAN(1.5f));//Delay start
	}

	//FAN ads Methods START>>>>
	private void FAN_Banner_Show()
	{

		//FAN Sample
		adViewBanner = new AdView("YOUR_FAN_BANNER_PLACEMENT_ID", AdSize.BANNER_HEIGHT_50);
		adViewBanner.Register(gameObject);

		currentAdViewPosition = AdPosition.CUSTOM;
		// Show the add at BOTTOM
		adViewBanner.Show(AdPosition.BOTTOM);

		adViewBanner.LoadAd();
		adViewBanner.AdViewDidFailWithError = delegate(string error){
			//Changes to AdmobAds
			AdMob_Banner_CALL();
		};
	}
	private void FAN_Banner_Hide()
	{
		if (adViewBanner)
		{
			adViewBanner.Dispose();
		}
	}
	//FAN ads Methods END<<<

	//Banner Ads Timers used to switch network
	IEnumerator BannerAd_FAN(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);//Wait
		Banners_Hide ();

		//Check if FanTimer is below 24 and call this
		if(FanTimer<24f){
			FAN_Banner_Show ();
			StartCoroutine(BannerAdSwitch_ToFAN(FanTimer));//Update FAN Ads every FanTimer sec
		}else{
			FAN_Banner_Show ();
			StartCoroutine(BannerAdSwitch_ToAdMob(FanTimer));//Switch to AdMob after FanTimer sec
		}
		FanTimer++;
		if (FanTimer == 31f) {
			FanTimer = 24;
		}
	}
	//Banner Ads Timers used to switch network END<<<<

	//This method disables/hides added ads and reloads new FAN
	IEnumerator BannerAdSwitch_ToFAN(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		Banners_Hide ();
		StartCoroutine(BannerAd_FAN(2f));//Disable/Hide ads and show different network after FAN
	}

	//This method disables/hides added ads and reloads new ADMOB
	IEnumerator BannerAdSwitch_ToAdMob(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		Banners_Hide ();
		StartCoroutine(BannerAd_AdMOB(2f));//Disable/Hide ads and show different network after ADMOB
	}

	IEnumerator BannerAd_AdMOB(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);//Wait Before show other Ad
		Banners_Hide ();
		AdMob_Banner_CALL ();
		StartCoroutine(BannerAdSwitch_ToFAN(AdMobTimer));//Call this methos because comming from something else then FAN and it start the cycle again HERE
	}

	//AdMOB and FAN core Method
	public void Banners_Hide(){
		FAN_Banner_Hide ();
			if (BannerSMART != null) {
				AdMob_Banner_Hide ();
			}
	}

	//Your Ad Codes AdMob START >>>>
	//Banners
	private void AdMob_Banner_CALL(){
		if (BannerSMART == null) {
			AdMob_Banner_INIT ();
		} else if (BannerSMART != null) {
			AdMob_Banner_Show ();
		}
	}
	private void AdMob_Banner_INIT(){
		AndroidAdMob.Client.Init (AdMob_ID_Banner);
		BannerSMART = AndroidAdMob.Client.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
	}
	private void AdMob_Banner_Destroy(){
		if (BannerSMART == null) {
			return;
		}
		AndroidAdMob.Client.DestroyBanner (BannerSMART.id);
		BannerSMART = null;
	}
	private void AdMob_Banner_Show() {BannerSMART.Show ();}
	private void AdMob_Banner_Hide() {BannerSMART.Hide ();}
	//Your Ad Codes AdMob END<<<<

	private void OnDestroy() {
		FAN_Banner_Hide ();
		AdMob_Banner_Destroy ();
	}
	private void OnDisable() {
		FAN_Banner_Hide ();
		AdMob_Banner_Destroy ();
	}
}
#endif
