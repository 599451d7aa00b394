// Stand-in for the classes of the ads SDK (Com.Yandex.Mobile.Ads.Common) that the binding in 003
// and the Android head (002) name but 003 does not hold. This machine has no ad network:
// initialisation completes at once, and every ad request fails with "no ad".
using Android.Content;
using Android.Runtime;

namespace Com.Yandex.Mobile.Ads.Common
{
    [Register("com/yandex/mobile/ads/common/MobileAds", DoNotGenerateAcw = true)]
    public sealed class MobileAds : Java.Lang.Object
    {
        /// <summary>
        /// Does no SDK set-up and calls the listener before returning, where the SDK first
        /// initialises itself and then reports completion.
        /// </summary>
        public static void Initialize(Context context, IInitializationListener initializationListener)
        {
            initializationListener?.OnInitializationCompleted();
        }
    }

    [Register("com/yandex/mobile/ads/common/AdRequestConfiguration", DoNotGenerateAcw = true)]
    public sealed class AdRequestConfiguration : Java.Lang.Object
    {
        AdRequestConfiguration(string adUnitId)
        {
            AdUnitId = adUnitId;
        }

        public string AdUnitId { get; }

        [Register("com/yandex/mobile/ads/common/AdRequestConfiguration$Builder", DoNotGenerateAcw = true)]
        public sealed class Builder : Java.Lang.Object
        {
            readonly string adUnitId;

            public Builder(string adUnitId)
            {
                this.adUnitId = adUnitId;
            }

            public AdRequestConfiguration Build()
            {
                return new AdRequestConfiguration(adUnitId);
            }
        }
    }

    [Register("com/yandex/mobile/ads/common/AdRequestError", DoNotGenerateAcw = true)]
    public sealed class AdRequestError : Java.Lang.Object
    {
        /// <summary>
        /// Holds only a description; the SDK's AdRequestError also carries an error code.
        /// </summary>
        public AdRequestError(string description)
        {
            Description = description;
        }

        public string Description { get; }

        public override string ToString()
        {
            return Description;
        }
    }

    [Register("com/yandex/mobile/ads/common/Ad", "", "Com.Yandex.Mobile.Ads.Common.IAdInvoker")]
    public interface IAd : IJavaObject, Java.Interop.IJavaPeerable
    {
    }

    [Register("com/yandex/mobile/ads/common/AdInfo", DoNotGenerateAcw = true)]
    public sealed class AdInfo : Java.Lang.Object
    {
    }

    [Register("com/yandex/mobile/ads/common/AdImpressionData", DoNotGenerateAcw = true)]
    public sealed class AdImpressionData : Java.Lang.Object
    {
    }
}
