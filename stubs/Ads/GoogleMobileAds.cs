// Stand-in for the Google Mobile Ads plugin (GoogleMobileAds.Api), headless: a request for an ad unit loads at once
// (an ad is always in stock); each step is printed and raised as the event that the caller registered.
// AdFailedToLoadEventArgs is the game's own, in src/GoogleMobileAds/Api.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public enum AdPosition { Bottom }
	public enum Gender { Male }

	public class AdSize
	{
		public static readonly AdSize SmartBanner = new AdSize("SmartBanner");
		readonly string name;
		AdSize(string name) { this.name = name; }
		public override string ToString() { return name; }
	}

	public class AdRequest
	{
		public const string TestDeviceSimulator = "SIMULATOR";
		public readonly List<string> keywords = new List<string>();

		public class Builder
		{
			readonly AdRequest request = new AdRequest();
			public Builder AddTestDevice(string deviceId) { return this; }
			public Builder AddKeyword(string keyword) { request.keywords.Add(keyword); return this; }
			public Builder SetGender(Gender gender) { return this; }
			public Builder SetBirthday(DateTime birthday) { return this; }
			public Builder TagForChildDirectedTreatment(bool tag) { return this; }
			public Builder AddExtra(string key, string value) { return this; }
			public AdRequest Build() { return request; }
		}
	}

	/// <summary>What a banner and an interstitial share: the ad unit, loading and the events.</summary>
	public abstract class AdBase
	{
		protected readonly string adUnitId;
		protected bool loaded;
#pragma warning disable 67 // AdLeftApplication: nobody here taps an ad and leaves
		public event EventHandler<EventArgs> AdLoaded, AdOpened, AdClosing, AdClosed, AdLeftApplication;
#pragma warning restore 67
		public event EventHandler<AdFailedToLoadEventArgs> AdFailedToLoad;

		protected AdBase(string adUnitId) { this.adUnitId = adUnitId; }

		protected abstract string kind { get; }

		public void LoadAd(AdRequest request)
		{
			if (string.IsNullOrEmpty(adUnitId))
			{
				Engine.Log("[ad] " + kind + " failed to load: no ad unit");
				if (AdFailedToLoad != null) AdFailedToLoad(this, new AdFailedToLoadEventArgs { Message = "no ad unit" });
				return;
			}
			Engine.Log("[ad] " + kind + " " + adUnitId + " loaded (keywords: " + string.Join(", ", request.keywords) + ")");
			loaded = true;
			Raise(AdLoaded);
		}

		/// <summary>The ad opens and the viewer closes it at once.</summary>
		protected void Open()
		{
			Engine.Log("[ad] " + kind + " " + adUnitId + " shows");
			Raise(AdOpened);
			Raise(AdClosing);
			Raise(AdClosed);
		}

		void Raise(EventHandler<EventArgs> e) { if (e != null) e(this, EventArgs.Empty); }
	}

	public class BannerView : AdBase
	{
		readonly AdSize size;
		readonly AdPosition position;
		public BannerView(string adUnitId, AdSize size, AdPosition position) : base(adUnitId) { this.size = size; this.position = position; }
		protected override string kind { get { return "banner " + size + " at " + position; } }
	}

	public class InterstitialAd : AdBase
	{
		public InterstitialAd(string adUnitId) : base(adUnitId) { }
		protected override string kind { get { return "interstitial"; } }
		public bool IsLoaded() { return loaded; }

		// An interstitial shows once; a new request loads the next.
		public void Show()
		{
			if (!loaded) return;
			loaded = false;
			Open();
		}
	}
}
