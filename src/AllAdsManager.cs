/*
 * Forwards ad requests from scene objects to the AdsManager singleton. Banner show and hide and
 * interstitial calls swallow any exception, but the two video calls do not. A successful rewarded
 * video activates GetCoinPanel.
 */
using TalroDor.Ads;
using System.Collections;
using UnityEngine;

public class AllAdsManager : MonoBehaviour
{
	public int GetCoin;
	public GameObject GetCoinPanel;

	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	public void ShowBanner()
	{
		try
		{
			Singleton<AdsManager>.instance.ShowBanner();
			// Requests the banner a second time, one second later.
			StartCoroutine(WaitShow());
		}
		catch
		{

		}
	}

	IEnumerator WaitShow()
	{
		yield return new WaitForSeconds(1f);
		Singleton<AdsManager>.instance.ShowBanner();
	}

	public void HideBanner()
	{
		try
		{
			Singleton<AdsManager>.instance.HideBanner();
		}
		catch
		{

		}
	}

	public void ShowPopup()
	{
		try
		{
			Singleton<AdsManager>.instance.ShowInterstitial();
		}
		catch
		{

		}
	}

	public void ShowVideoAds()
	{
		Singleton<AdsManager>.instance.ShowVideoAds();
	}

	public void ShowRewardedVideo()
	{
		// RewardedVideoFinished is passed as the callback and receives whether the video
		// succeeded.
		Singleton<AdsManager>.instance.ShowRewardedVideo(RewardedVideoFinished);
	}

	void RewardedVideoFinished(bool success)
	{
		if (success == true)
		{
			// Only reached when success is true, so this always activates the panel.
			GetCoinPanel.SetActive(success);
		}
		else
		{

		}
	}
}
