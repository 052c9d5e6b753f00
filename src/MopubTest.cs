/*
 * Public parameterless methods that each forward one call to static MoPubManager methods to
 * create, show, hide or destroy a banner, and to load or show interstitial and rewarded-video ads.
 */
using UnityEngine;

public class MopubTest : MonoBehaviour
{

	public void CreateBanner()
	{
		MoPubManager.CreateBanner(MoPubManager.bannerAd_Id);
	}

	public void HideBanner()
	{
		MoPubManager.HideBanner();
	}

	public void ShowBanner()
	{
		MoPubManager.ShowBanner();
	}

	public void DestroyBanner()
	{
		MoPubManager.DestroyBanner();
	}

	public void LoadInterstitial()
	{
		// Load and show pass the same interstitial id field, so a show targets the ad this load
		// requested.
		MoPubManager.Load_Interstitial(MoPubManager.interstitial_MM);
	}
	public void ShowInterstitial()
	{
		MoPubManager.Show_Interstitial(MoPubManager.interstitial_MM);
	}

	public void LoadRewardedVideo()
	{
		MoPubManager.Load_RewardedVideo();
	}
	public void ShowRewaredVideo()
	{
		MoPubManager.Show_RewardedVideo();
	}
}
