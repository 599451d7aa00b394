// Stand-in for the ads SDK types that only 003's own binding files name (as member types) and 003
// does not hold. They are bare peers: nothing in the app reads them.
using System.Collections.Generic;
using Android.Content;
using Android.Runtime;

namespace Com.Yandex.Mobile.Ads.Base.Model
{
    [Register("com/yandex/mobile/ads/base/model/MediationData", DoNotGenerateAcw = true)]
    public sealed class MediationData : Java.Lang.Object
    {
    }
}

namespace Com.Yandex.Mobile.Ads.Base.Tracker.Interaction.Model
{
    [Register("com/yandex/mobile/ads/base/tracker/interaction/model/FalseClick", DoNotGenerateAcw = true)]
    public sealed class FalseClick : Java.Lang.Object
    {
    }
}

namespace Com.Yandex.Mobile.Ads.Instream
{
    [Register("com/yandex/mobile/ads/instream/InstreamAdBreakPosition", DoNotGenerateAcw = true)]
    public sealed class InstreamAdBreakPosition : Java.Lang.Object
    {
    }
}

namespace Com.Yandex.Mobile.Ads.Nativeads
{
    /// <summary>
    /// Declares none of the asset getters (title, body, call to action and the like) that the SDK's
    /// NativeAdAssets has; here it is an empty peer.
    /// </summary>
    [Register("com/yandex/mobile/ads/nativeads/NativeAdAssets", DoNotGenerateAcw = true)]
    public sealed class NativeAdAssets : Java.Lang.Object
    {
    }

    [Register("com/yandex/mobile/ads/nativeads/NativeAdType", DoNotGenerateAcw = true)]
    public sealed class NativeAdType : Java.Lang.Object
    {
    }

    [Register("com/yandex/mobile/ads/nativeads/NativeAdViewBinder", DoNotGenerateAcw = true)]
    public sealed class NativeAdViewBinder : Java.Lang.Object
    {
    }
}

namespace Com.Monetization.Ads.Mediation.Nativeads
{
    [Register("com/monetization/ads/mediation/nativeads/MediatedNativeAdImage", DoNotGenerateAcw = true)]
    public sealed class MediatedNativeAdImage : Java.Lang.Object
    {
    }

    [Register("com/monetization/ads/mediation/nativeads/MediatedNativeAdMedia", DoNotGenerateAcw = true)]
    public sealed class MediatedNativeAdMedia : Java.Lang.Object
    {
    }
}

// The binding's invokers and implementor in this namespace implement these two interfaces, which
// 003 declares only under Com.Monetization.Ads.Mediation.Base.
namespace Com.Yandex.Mobile.Ads.Mediation.Base
{
    [Register("com/yandex/mobile/ads/mediation/base/MediatedBidderTokenLoadListener", "", "Com.Yandex.Mobile.Ads.Mediation.Base.IMediatedBidderTokenLoadListenerInvoker")]
    public interface IMediatedBidderTokenLoadListener : IJavaObject, Java.Interop.IJavaPeerable
    {
        void OnBidderTokenFailedToLoad(string p0);
        void OnBidderTokenLoaded(string p0);
    }

    [Register("com/yandex/mobile/ads/mediation/base/MediatedBidderTokenLoader", "", "Com.Yandex.Mobile.Ads.Mediation.Base.IMediatedBidderTokenLoaderInvoker")]
    public interface IMediatedBidderTokenLoader : IJavaObject, Java.Interop.IJavaPeerable
    {
        void LoadBidderToken(Context p0, IDictionary<string, string> p1, IMediatedBidderTokenLoadListener p2);
    }
}
