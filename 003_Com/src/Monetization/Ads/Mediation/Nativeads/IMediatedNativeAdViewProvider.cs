/*
 * Maps the Java interface that hands a native ad the views it should fill: text views for fields
 * such as title, body and price, image views for icon and feedback, a frame layout for media, and
 * plain views for the root and the rating. Every member is a read-only getter registered with a
 * Java name and a JNI signature, and any result may be null. An IMediatedNativeAd receives one of
 * these in BindNativeAd and UnbindNativeAd.
 */
using Android.Runtime;
using Java.Interop;

namespace Com.Monetization.Ads.Mediation.Nativeads {
	[global::Android.Runtime.Register ("com/monetization/ads/mediation/nativeads/MediatedNativeAdViewProvider", "", "Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProviderInvoker")]
	public interface IMediatedNativeAdViewProvider : global::Android.Runtime.IJavaObject, global::System.IDisposable, global::Java.Interop.IJavaPeerable {
		/// <summary>
		/// The JNI return type Landroid/widget/TextView; fixes the C# type, so a getter must return
		/// that widget type or a subclass.
		/// </summary>
		global::Android.Widget.TextView? AgeView {
			[global::Android.Runtime.Register ("getAgeView", "()Landroid/widget/TextView;", "GetGetAgeViewHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProviderInvoker, YandexMobileAds")]
			get;
		}

		global::Android.Widget.TextView? BodyView {
			[global::Android.Runtime.Register ("getBodyView", "()Landroid/widget/TextView;", "GetGetBodyViewHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProviderInvoker, YandexMobileAds")]
			get;
		}

		global::Android.Widget.TextView? CallToActionView {
			[global::Android.Runtime.Register ("getCallToActionView", "()Landroid/widget/TextView;", "GetGetCallToActionViewHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProviderInvoker, YandexMobileAds")]
			get;
		}

		global::Android.Widget.TextView? DomainView {
			[global::Android.Runtime.Register ("getDomainView", "()Landroid/widget/TextView;", "GetGetDomainViewHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProviderInvoker, YandexMobileAds")]
			get;
		}

		/// <summary>
		/// Feedback and icon are typed as ImageView rather than TextView, so a TextView cannot be
		/// returned here.
		/// </summary>
		global::Android.Widget.ImageView? FeedbackView {
			[global::Android.Runtime.Register ("getFeedbackView", "()Landroid/widget/ImageView;", "GetGetFeedbackViewHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProviderInvoker, YandexMobileAds")]
			get;
		}

		global::Android.Widget.ImageView? IconView {
			[global::Android.Runtime.Register ("getIconView", "()Landroid/widget/ImageView;", "GetGetIconViewHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProviderInvoker, YandexMobileAds")]
			get;
		}

		/// <summary>
		/// Media is given as a FrameLayout, a container that other views can be placed in, rather
		/// than a leaf widget.
		/// </summary>
		global::Android.Widget.FrameLayout? MediaView {
			[global::Android.Runtime.Register ("getMediaView", "()Landroid/widget/FrameLayout;", "GetGetMediaViewHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProviderInvoker, YandexMobileAds")]
			get;
		}

		/// <summary>
		/// The root view is typed only as View, so any layout can serve as it.
		/// </summary>
		global::Android.Views.View? NativeAdView {
			[global::Android.Runtime.Register ("getNativeAdView", "()Landroid/view/View;", "GetGetNativeAdViewHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProviderInvoker, YandexMobileAds")]
			get;
		}

		global::Android.Widget.TextView? PriceView {
			[global::Android.Runtime.Register ("getPriceView", "()Landroid/widget/TextView;", "GetGetPriceViewHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProviderInvoker, YandexMobileAds")]
			get;
		}

		/// <summary>
		/// Rating is also a plain View, so its widget type is left to the implementation, unlike
		/// ReviewCountView, which must be a TextView.
		/// </summary>
		global::Android.Views.View? RatingView {
			[global::Android.Runtime.Register ("getRatingView", "()Landroid/view/View;", "GetGetRatingViewHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProviderInvoker, YandexMobileAds")]
			get;
		}

		global::Android.Widget.TextView? ReviewCountView {
			[global::Android.Runtime.Register ("getReviewCountView", "()Landroid/widget/TextView;", "GetGetReviewCountViewHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProviderInvoker, YandexMobileAds")]
			get;
		}

		global::Android.Widget.TextView? SponsoredView {
			[global::Android.Runtime.Register ("getSponsoredView", "()Landroid/widget/TextView;", "GetGetSponsoredViewHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProviderInvoker, YandexMobileAds")]
			get;
		}

		global::Android.Widget.TextView? TitleView {
			[global::Android.Runtime.Register ("getTitleView", "()Landroid/widget/TextView;", "GetGetTitleViewHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProviderInvoker, YandexMobileAds")]
			get;
		}

		/// <summary>
		/// Every getter here has the same shape and differs only in its Java name and widget type.
		/// </summary>
		global::Android.Widget.TextView? WarningView {
			[global::Android.Runtime.Register ("getWarningView", "()Landroid/widget/TextView;", "GetGetWarningViewHandler:Com.Monetization.Ads.Mediation.Nativeads.IMediatedNativeAdViewProviderInvoker, YandexMobileAds")]
			get;
		}

	}
}
