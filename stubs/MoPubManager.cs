// Stand-in for the MoPub ad service's manager: no ad is fetched or shown. Each call prints one line of
// what the ad does, and the service answers (loaded, reward and closed, failed to play) a frame after the
// call, as the network would.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class MoPubManager
{
    public class RewardedVideoData
    {
        public string adUnitId;
    }

    public static string bannerAd_Id = "banner", interstitial_MM = "interstitial-menu", interstitial_GO = "interstitial-game";
    const string rewardedVideo_Id = "rewarded-video";

    public static event Action<string> onRewardedVideoLoadedEvent;
    public static event Action<RewardedVideoData> onRewardedVideoReceivedRewardEvent;
    public static event Action<string> onRewardedVideoFailedToPlayEvent;
    public static event Action<string> onRewardedVideoClosedEvent;

    static readonly HashSet<string> loaded = new HashSet<string>();

    public static void CreateBanner(string adUnitId) => Say("banner " + adUnitId + " created and shown");
    public static void ShowBanner() => Say("banner shown");
    public static void HideBanner() => Say("banner hidden");
    public static void DestroyBanner() => Say("banner destroyed");

    public static void Load_Interstitial(string adUnitId) => Load(adUnitId, null);

    // shows only a loaded one, which is then used up
    public static void Show_Interstitial(string adUnitId) => Say(loaded.Remove(adUnitId) ? adUnitId + " shown" : adUnitId + " not loaded: nothing shown");

    public static void Load_RewardedVideo() => Load(rewardedVideo_Id, () => onRewardedVideoLoadedEvent?.Invoke(rewardedVideo_Id));

    public static void Show_RewardedVideo()
    {
        if (!loaded.Remove(rewardedVideo_Id))
        {
            Say(rewardedVideo_Id + " not loaded: nothing shown");
            Engine.Later(() => onRewardedVideoFailedToPlayEvent?.Invoke(rewardedVideo_Id));
            return;
        }
        Say(rewardedVideo_Id + " shown");
        Engine.Later(() =>
        {
            Say(rewardedVideo_Id + " watched: reward");
            onRewardedVideoReceivedRewardEvent?.Invoke(new RewardedVideoData { adUnitId = rewardedVideo_Id });
            onRewardedVideoClosedEvent?.Invoke(rewardedVideo_Id);
        });
    }

    static void Load(string adUnitId, Action answer)
    {
        Say("loading " + adUnitId);
        Engine.Later(() =>
        {
            loaded.Add(adUnitId);
            Say(adUnitId + " loaded");
            answer?.Invoke();
        });
    }

    static void Say(string line) => Debug.Log("MoPub: " + line);

    // a fresh start of the program, for the tests
    internal static void Reset() => loaded.Clear();
}
