/*
 * Shows the rewarded placement through Unity Ads with a result callback. Whatever the result, the
 * callback clears ScPlayer's isPlayAds flag, and Awake sets gUnityAdsHelper.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAdsHelper : MonoBehaviour
{
    public static UnityAdsHelper gUnityAdsHelper;

    public const string REWARDED_PLACEMENT = "rewardedVideo";

    void Awake()
    {
        gUnityAdsHelper = this;
    }

    public void ShowRewardedAd()
    {
        ShowOptions options = new ShowOptions();
        options.resultCallback = HandleShowResult;
        Advertisement.Show(REWARDED_PLACEMENT, options);
    }

    void HandleShowResult(ShowResult result)
    {
        // However the ad ends, ScPlayer.Update then gives the life back.
        ScPlayer.gPlayer.isPlayAds = false;
    }
}
