/*
 * Holds the clip list that the other scripts read through the static instance and, on startup,
 * shows a bottom banner ad and requests an interstitial ad. The interstitial is shown three
 * seconds later, and only if it has loaded by then. Awake sets instance before any Start runs, so
 * scripts that read it in their own Start find it set.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using GoogleMobileAds.Api;

public class AudioController : MonoBehaviour {
    public AudioClip[] audios;
    public static AudioController instance;

    #region quang cao

    private BannerView bannerView;
    private InterstitialAd interstitial;
    #endregion

    void Awake()
    {
        instance = this;
    }
    void Start()
    {
        ShowBannerAd();
        //kéo dài tgian trước khi show qc
        StartCoroutine(showQC());
    }
    void ShowBannerAd()
    {
        string id = "ca-mb-app-pub-0000000000000000/0000000000/0000000001";
        // Any existing banner is destroyed before a new one replaces the reference, so a repeated
        // call does not leave the old banner alive.
        if (this.bannerView != null)
        {
            this.bannerView.Destroy();
        }
        AdRequest request = new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
        .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
        .Build();
        this.bannerView = new BannerView(id, AdSize.SmartBanner, AdPosition.Bottom);
        // Load the banner with the request.
        this.bannerView.LoadAd(request);
    }
    IEnumerator showQC()
    {
        RequestInterstitialAds();
        // The wait gives the load started just above three seconds to finish; if it has not,
        // ShowInterstitial only prints a message.
        yield return new WaitForSeconds(3);
        ShowInterstitial();
    }
    public void ShowInterstitial()
    {
        // The interstitial must already have been created by RequestInterstitialAds; before that
        // the field is null.
        if (this.interstitial.IsLoaded())
        {
            this.interstitial.Show();
            Debug.Log("hien quang cao");
        }
        else
        {

            MonoBehaviour.print("Interstitial is not ready yet");

        }
    }
    void RequestInterstitialAds()
    {
        string id = "ca-mb-app-pub-0000000000000000/0000000000/0000000002";
        if (this.interstitial != null)
        {
            this.interstitial.Destroy();
        }
        this.interstitial = new InterstitialAd(id);
        AdRequest request = new AdRequest.Builder()
        .AddTestDevice(AdRequest.TestDeviceSimulator)
        .AddTestDevice("0123456789ABCDEF0123456789ABCDEF")
        .Build();

        // The closed handler is attached before loading and only prints a message.
        this.interstitial.OnAdClosed += this.Interstitial_OnAdClosed;
        // Load the interstitial with the request.
        this.interstitial.LoadAd(request);

    }
    void Interstitial_OnAdClosed(object sender, EventArgs e)
    {
        MonoBehaviour.print("HandleInterstitialClosed event received");
    }

}
