// Stand-in for the mobile ads SDK: an interstitial and a rewarded ad that load at once and print a line when shown.
// AdFailedToLoadEventArgs is the project's own, in src/GoogleMobileAds/Api.
using System;

// OnAdFailedToLoad is never raised: the stand-in always loads.
#pragma warning disable CS0067

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        private AdRequest()
        {
        }

        public class Builder
        {
            public AdRequest Build()
            {
                return new AdRequest();
            }
        }
    }

    public class Reward : EventArgs
    {
        public string Type { get; set; }
        public double Amount { get; set; }
    }

    public class InterstitialAd
    {
        private readonly string m_AdUnitId;
        private bool m_Loaded;

        public InterstitialAd(string adUnitId)
        {
            m_AdUnitId = adUnitId;
        }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

        public void LoadAd(AdRequest request)
        {
            m_Loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return m_Loaded;
        }

        public void Show()
        {
            if (!m_Loaded)
            {
                return;
            }
            m_Loaded = false;
            Console.WriteLine("[ad stand-in] interstitial shown (" + m_AdUnitId + ")");
        }
    }

    public class RewardedAd
    {
        private readonly string m_AdUnitId;
        private bool m_Loaded;

        public RewardedAd(string adUnitId)
        {
            m_AdUnitId = adUnitId;
        }

        public event EventHandler<EventArgs> OnAdLoaded;
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
        public event EventHandler<Reward> OnUserEarnedReward;

        public void LoadAd(AdRequest request)
        {
            m_Loaded = true;
            OnAdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded()
        {
            return m_Loaded;
        }

        public void Show()
        {
            if (!m_Loaded)
            {
                return;
            }
            m_Loaded = false;
            Console.WriteLine("[ad stand-in] rewarded ad shown (" + m_AdUnitId + ")");
            OnUserEarnedReward?.Invoke(this, new Reward { Type = "stand-in reward", Amount = 1 });
        }
    }
}
