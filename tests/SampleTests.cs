/*
 * Runs two single-purpose scenes: an ad test panel whose buttons log their ad calls in order, and
 * the tween samples, whose moving and rotating objects go out and back on a timer and which show
 * an info label with a link.
 */
using UnityEngine;
using Xunit;

// the scenes made for one script each: the ad test panel and iTween's samples
public class SampleTests : GameTest
{
    [Fact]
    public void Each_ad_test_button_makes_its_ad_call()
    {
        Run("load AdTest");
        // Show is pressed before Load for each ad type, so the first press logs that nothing is
        // loaded.
        foreach (var button in new[] { "CreateBanner", "HideBanner", "ShowBanner", "DestroyBanner", "ShowInterstitial", "LoadInterstitial",
            "ShowInterstitial", "ShowRewaredVideo", "LoadRewardedVideo", "ShowRewaredVideo" })
            Run("click MopubTest " + button);
        // Ten presses give thirteen lines, because a load logs both loading and loaded, and the
        // shown rewarded video also logs its reward.
        Assert.Equal(new[] { "banner banner created and shown", "banner hidden", "banner shown", "banner destroyed",
            "interstitial-menu not loaded: nothing shown", "loading interstitial-menu", "interstitial-menu loaded", "interstitial-menu shown",
            "rewarded-video not loaded: nothing shown", "loading rewarded-video", "rewarded-video loaded", "rewarded-video shown",
            "rewarded-video watched: reward" },
            System.Array.ConvertAll(System.Array.FindAll(Log.Split('\n'), l => l.StartsWith("MoPub: ")), l => l.Substring(7)));
    }

    [Fact]
    public void The_samples_move_and_turn_back_and_forth_and_show_their_info()
    {
        // At 1.15 s the move sample has reached x = 2.
        Run("load Samples", "wait 1.15");
        Assert.InRange(Find("MoveSample").transform.localPosition.x, 1.99f, 2f);
        // easeInOutBack overshoots the quarter turn before it settles
        Assert.InRange(Find("RotateSample").transform.localRotation.eulerAngles.x, 91, 100);
        // One second later it is back at 0; the rotation returns to 0 after a further 0.3 s.
        Run("wait 1");
        Assert.InRange(Find("MoveSample").transform.localPosition.x, 0, 0.01f);
        Run("wait 0.3");
        Assert.InRange(Find("RotateSample").transform.localRotation.eulerAngles.x, -1, 1);

        Assert.Contains("iTween works with C#, JavaScript and Boo. For full documentation and examples visit:", Engine.guiLabels);
        // Clicking the link label opens its address.
        Run("gui http://itween.pixelplacement.com");
        Assert.EndsWith("OpenURL: http://itween.pixelplacement.com\n", Log);
    }
}
