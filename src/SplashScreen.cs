/*
 * Fades in a splash image, then loads the main menu and starts the ad banner and interstitial
 * load. Start waits 0.2 seconds before the fade and another second before the ad calls, which run
 * alongside the fade.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class SplashScreen : MonoBehaviour {
    public Image loadingImage;
    public float alphaValue, speed = 0.75f;

    IEnumerator Start()
    {
        yield return new WaitForSeconds(0.2f);
        StartCoroutine(GoToMainMenu());
        yield return new WaitForSeconds(1);
        MoPubManager.CreateBanner(MoPubManager.bannerAd_Id);
        MoPubManager.Load_Interstitial(MoPubManager.interstitial_MM);
    }

    IEnumerator GoToMainMenu()
    {
        // A zero wait still yields one frame, so alpha rises by speed once per frame.
        yield return new WaitForSeconds(0f);
        // With speed 0.75 from 0: 0.75 on the first frame, 1.5 on the second, which ends the fade.
        alphaValue = alphaValue + speed;
        loadingImage.color = new Color(1, 1, 1, alphaValue);
        if (alphaValue < 1)
        {
            // Each frame starts a new coroutine instead of looping.
            StartCoroutine(GoToMainMenu());
        }
        else if (alphaValue >= 1)
        {
            // Holds the full image for one second before switching scenes.
            yield return new WaitForSeconds(1);
            UnityEngine.SceneManagement.SceneManager.LoadScene("MainMenu");
            
        }
    }
}
