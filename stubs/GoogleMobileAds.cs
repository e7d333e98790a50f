// Stand-in for the Google Mobile Ads SDK, with no network: an ad loads a moment later in the background.
using System;
using System.Threading.Tasks;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		/// <summary>
		/// Initialize does nothing in this stub, whereas the Google Mobile Ads SDK starts its
		/// initialization.
		/// </summary>
		public static void Initialize(string appId) { }
	}

	public class AdRequest
	{
		public class Builder { public AdRequest Build() => new(); }
	}

	public enum AdSize { Banner }
	public enum AdPosition { Top }

	public class Ad
	{
		protected string unit;
		volatile bool loaded;
		public event EventHandler<EventArgs> OnAdLoaded;

		public void LoadAd(AdRequest request) => Task.Delay(100).ContinueWith(_ =>
		{
			loaded = true;
			OnAdLoaded?.Invoke(this, EventArgs.Empty);
		});

		public bool IsLoaded() => loaded;
		public void Destroy() => OnAdLoaded = null;

		public void Show()
		{
			loaded = false;
			Console.WriteLine("Ad shown: " + unit);
		}
	}

	public class BannerView : Ad
	{
		public BannerView(string unit, AdSize size, AdPosition position) { this.unit = unit; }
	}

	public class InterstitialAd : Ad
	{
		public InterstitialAd(string unit) { this.unit = unit; }
	}

	public class RewardBasedVideoAd : Ad
	{
		public static readonly RewardBasedVideoAd Instance = new();

		public void LoadAd(AdRequest request, string unit)
		{
			this.unit = unit;
			LoadAd(request);
		}
	}
}
