/*
 * Event arguments for RewardedAd.Impression, exposing the impression data read-only as P0.
 */
using System;
using Android.Runtime;
using Com.Yandex.Mobile.Ads.Common;

namespace Com.Yandex.Mobile.Ads.Rewarded {
	public class ImpressionEventArgs : EventArgs {
		IImpressionData p0;

		public ImpressionEventArgs (IImpressionData p0)
		{
			this.p0 = p0;
		}

		public IImpressionData P0 {
			get { return p0; }
		}
	}
}
