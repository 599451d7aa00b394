/*
 * Carries the string argument of a successful bidder token load callback to managed handlers, read
 * through P0.
 */
using System;
using Android.Runtime;

namespace Com.Yandex.Mobile.Ads.Mediation.Base {
	// event argument class for IMediatedBidderTokenLoadListenerImplementor
	public class BidderTokenLoadedEventArgs : global::System.EventArgs {
		public BidderTokenLoadedEventArgs (string p0)
		{
			this.p0 = p0;
		}
		string p0;
		public string P0 {
			get { return p0; }
		}
	}
}
