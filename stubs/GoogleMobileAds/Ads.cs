// Stand-in for Google Mobile Ads (GoogleMobileAds.Api), an ad service: no ads are fetched or shown;
// loading and showing print a line.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Top, Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build() => new AdRequest();
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdPosition position;
		public BannerView(string adUnitId, AdSize size, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}
		public void LoadAd(AdRequest request) => Engine.Device("ads: banner " + adUnitId + " loaded at the " + position.ToString().ToLower());
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
		public void LoadAd(AdRequest request)
		{
			// Loaded at once here, so IsLoaded is true right after LoadAd; the real SDK loads over
			// the network and reports later.
			loaded = true;
			Engine.Device("ads: interstitial " + adUnitId + " loaded");
		}
		public bool IsLoaded() => loaded;
		public void Show()
		{
			loaded = false;
			Engine.Device("ads: interstitial " + adUnitId + " shown");
		}
	}
}
