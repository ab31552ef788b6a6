using System.Collections;
using SA.Common.Pattern;
using UnityEngine;
using ChartboostSDK;
using UnityEngine.UI;

#if UNITY_ANDROID
public class INTAd_Menu : MonoBehaviour {
	//Your Ad Codes AdMob START >>>>
	private const string AdMob_ID_INT = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	private bool IsInterstisialsAdReady;
	//Your Ad Codes AdMob END<<<<

	private void Awake () {//Call void first time
		//AdMob ---> Intertsatisl
		Singleton<AndroidAdMobController>.Instance.SetInterstisialsUnitID(AdMob_ID_INT);
		ChartboostCacheAds();
		AdMob_INT_Start();
	}

	IEnumerator AdMob_INT_START(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);//Wait
		AdMob_INT_Start ();//START INT
	}

	private void AdMob_INT_Start(){
		Singleton<AndroidAdMobController>.Instance.StartInterstitialAd();
	}

	IEnumerator AdMob_INT_Show(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);//Wait
		AdMob_INT_Show ();
	}

	private void AdMob_INT_Show (){
		Singleton<AndroidAdMobController>.Instance.ShowInterstitialAd ();
		StartCoroutine(CacheAgainINT(5f));
	}

	IEnumerator CacheAgainINT(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);//Wait
		Singleton<AndroidAdMobController>.Instance.LoadInterstitialAd();//Cache new INT
	}
	private void OnInterstisialsLoaded() { IsInterstisialsAdReady = true;}
	private void OnInterstisialsOpen() { IsInterstisialsAdReady = false;}

	//Cache ALL CB ADS
	private void ChartboostCacheAds(){
		Chartboost.cacheInterstitial (CBLocation.TryHotGame);
		Chartboost.cacheInterstitial (CBLocation.TrendingGame);
		Chartboost.cacheInterstitial (CBLocation.HotGamePromos);
		Chartboost.cacheInterstitial (CBLocation.Default);
	}

	//Select preferd AD Network
	IEnumerator INTAds_AdMob(float waitTime)
	{
		yield return new WaitForSeconds (waitTime);
		INTAds_AdMob ();
	}
	private void INTAds_AdMob(){//call Interstatial Ad
		//AdMOB
		if (IsInterstisialsAdReady) { AdMob_INT_Start ();
		}else{
			Singleton<AndroidAdMobController>.Instance.LoadInterstitialAd();//if AdMOB not show  ad Chartboost AD
			//Chartboost
			//Show ADS
			if (Chartboost.hasInterstitial (CBLocation.TryHotGame)) { Chartboost.showInterstitial (CBLocation.TryHotGame);
			}else {
				Chartboost.cacheInterstitial (CBLocation.TryHotGame);//Cache new Chartboost ADS
				if (Chartboost.hasInterstitial (CBLocation.TrendingGame)) { Chartboost.showInterstitial (CBLocation.TrendingGame);
				}else {Chartboost.cacheInterstitial (CBLocation.TrendingGame);
				}//Cache new Chartboost ADS
			}
		}
	}

	private void FixedUpdate() {
		if (Chartboost.hasInterstitial (CBLocation.TryHotGame)) {
			GameObject.Find("Canvas").transform.Find("AdsCB/TryHotGame_M").gameObject.SetActive (true);
		} else {
			GameObject.Find("Canvas").transform.Find("AdsCB/TryHotGame_M").gameObject.SetActive (false);
			Chartboost.cacheInterstitial (CBLocation.TryHotGame);
		}

		if (Chartboost.hasInterstitial (CBLocation.HotGamePromos)) {
			GameObject.Find("Canvas").transform.Find("AdsCB/HotGamePromos_L").gameObject.SetActive (true);
		} else {
			GameObject.Find("Canvas").transform.Find("AdsCB/HotGamePromos_L").gameObject.SetActive (false);
			Chartboost.cacheInterstitial (CBLocation.HotGamePromos);
		}

		if (Chartboost.hasInterstitial (CBLocation.TrendingGame)) {
			GameObject.Find("Canvas").transform.Find("AdsCB/TrendingGame_R").gameObject.SetActive (true);
		} else {
			GameObject.Find("Canvas").transform.Find("AdsCB/TrendingGame_R").gameObject.SetActive (false);
			Chartboost.cacheInterstitial (CBLocation.TrendingGame);
		}
	}
}
#endif
