/*
 * On start, initializes the Facebook SDK and runs a coroutine that requests an interstitial ad and
 * tries to show it three seconds later. Facebook callbacks log the login state and pause or resume
 * game time when Unity is hidden or shown. Public methods share a store link and send a friend
 * invite through the SDK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class FBManager : MonoBehaviour {
	private InterstitialAd interstitial;
	// Use this for initialization
	void Start () {
		FB.Init (onInitComplete, onHideUnity,null);
		StartCoroutine (showQC ());
	}

	IEnumerator showQC(){
		this.RequestInterstitialAds();
		// The three-second wait gives the ad request time to load; if it has not loaded by then,
		// ShowInterstitial only logs a message.
		yield return new WaitForSeconds (3);
		this.ShowInterstitial ();
	}

	public void ShowInterstitial() {
		if (interstitial.IsLoaded()) {
			interstitial.Show();
			Debug.Log ("hien quang cao");
		} else {
			MonoBehaviour.print("Interstitial is not ready yet");
		}
	}

	private void RequestInterstitialAds ()
	{
		const string adUnitId = "YOUR_AD_UNIT_ID"; //dung khi gui admob

		// Releases any earlier ad before the field is overwritten with a new one.
		if (interstitial != null) {
			interstitial.Destroy();
		}
		//tao 1 object QC
		interstitial = new InterstitialAd(adUnitId);
		// tao hien thi QC
		AdRequest request = new AdRequest.Builder()
			.AddTestDevice(AdRequest.TestDeviceSimulator)       // Simulator.
			.AddTestDevice("0123456789ABCDEF0123456789ABCDEF")  // My test device.
			.Build();

		interstitial.OnAdClosed += Interstitial_OnAdClosed;

		interstitial.LoadAd (request);
	}


	private void Interstitial_OnAdClosed (object sender, EventArgs e)
	{
		MonoBehaviour.print("HandleInterstitialClosed event received");
	}

	private void onHideUnity (bool isUnityShown){
		// Freezes game time (timeScale 0) while Unity is hidden, for example behind a Facebook
		// dialog, and resumes at normal speed once shown again.
		if (isUnityShown) {
			Time.timeScale = 1;
		} else {
			Time.timeScale = 0;
		}
	}

	private void onInitComplete(){
		if (FB.IsLoggedIn) {
			MonoBehaviour.print ("FB is logged in");
		} else {
			MonoBehaviour.print ("FB is not logged in");
		}


	}

	//share game dau, nhung ben the hien khi cham vao event se goi lop nay
	public void FBShare(){
		FB.ShareLink(
			new Uri("https://play.google.com/store/apps/details?id=com.TelreNor.LaunchpadCover"),
			string.Empty,
			string.Empty,
			null
		);
	}

	public void FBInvite(){
		FB.AppRequest(
			"Game hay nay,choi cung voi toi",
			null,
			null,
			null,
			null,
			string.Empty,
			"Invite your friends to join you",
			null
		);


	}
}
