// Stand-in for the mobile ads SDK: an interstitial and a rewarded ad that load at once and print a
// line when shown; the rewarded one reports its reward then. AdFailedToLoadEventArgs is the
// project's own, in src/GoogleMobileAds/Api.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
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
    }

    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public InterstitialAd(string adUnitId)
        {
            this.adUnitId = adUnitId;
        }

#pragma warning disable CS0067 // never raised: the stand-in always loads
        public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;
#pragma warning restore CS0067

        public void LoadAd(AdRequest request)
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public virtual void Show()
        {
            if (loaded)
            {
                loaded = false;
                Console.WriteLine("[ad stand-in] " + GetType().Name + " shown (" + adUnitId + ")");
            }
        }
    }

    public class RewardedAd : InterstitialAd
    {
        public RewardedAd(string adUnitId) : base(adUnitId)
        {
        }

        public event EventHandler<Reward> OnUserEarnedReward;

        public override void Show()
        {
            if (IsLoaded())
            {
                base.Show();
                OnUserEarnedReward?.Invoke(this, new Reward());
            }
        }
    }
}
