/*
 * Carries the impression data object from an interstitial ad listener callback to managed event
 * handlers, read back through P0.
 */
using System;
using Android.Runtime;

namespace Com.Yandex.Mobile.Ads.Interstitial {
	// event argument class for IInterstitialAdEventListenerImplementor
	public class ImpressionEventArgs : global::System.EventArgs {
		public ImpressionEventArgs (Com.Yandex.Mobile.Ads.Common.IImpressionData p0)
		{
			this.p0 = p0;
		}
		Com.Yandex.Mobile.Ads.Common.IImpressionData p0;
		public Com.Yandex.Mobile.Ads.Common.IImpressionData P0 {
			get { return p0; }
		}
	}
}
