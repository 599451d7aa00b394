// Stand-in for the ad loaders of the ads SDK (Com.Yandex.Mobile.Ads.Rewarded.RewardedAdLoader and
// Interstitial.InterstitialAdLoader) that the Android head (002) calls. There is no ad network
// here, so every request fails: the load listener hears OnAdFailedToLoad with "no ad".
using Android.Content;
using Android.Runtime;
using Com.Yandex.Mobile.Ads.Common;

namespace Com.Yandex.Mobile.Ads.Rewarded
{
    [Register("com/yandex/mobile/ads/rewarded/RewardedAdLoader", DoNotGenerateAcw = true)]
    public sealed class RewardedAdLoader : Java.Lang.Object
    {
        IRewardedAdLoadListener listener;

        public RewardedAdLoader(Context context)
        {
        }

        public void SetAdLoadListener(IRewardedAdLoadListener listener)
        {
            this.listener = listener;
        }

        public void LoadAd(AdRequestConfiguration adRequestConfiguration)
        {
            listener?.OnAdFailedToLoad(new AdRequestError("no ad"));
        }
    }
}

namespace Com.Yandex.Mobile.Ads.Interstitial
{
    [Register("com/yandex/mobile/ads/interstitial/InterstitialAdLoader", DoNotGenerateAcw = true)]
    public sealed class InterstitialAdLoader : Java.Lang.Object
    {
        IInterstitialAdLoadListener listener;

        public InterstitialAdLoader(Context context)
        {
        }

        public void SetAdLoadListener(IInterstitialAdLoadListener listener)
        {
            this.listener = listener;
        }

        public void LoadAd(AdRequestConfiguration adRequestConfiguration)
        {
            listener?.OnAdFailedToLoad(new AdRequestError("no ad"));
        }
    }
}
