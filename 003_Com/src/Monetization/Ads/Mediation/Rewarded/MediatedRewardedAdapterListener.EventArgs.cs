using System;
using Android.Runtime;

namespace Com.Monetization.Ads.Mediation.Rewarded
{
	/// <summary>
	/// Carries the reward from the Java onRewarded callback to managed event handlers. P0 can be
	/// null.
	/// </summary>
	public class RewardedEventArgs : EventArgs
	{

		// This class is used to pass the event arguments for the backing Java method

		public RewardedEventArgs (Com.Monetization.Ads.Mediation.Rewarded.MediatedReward p0)
		{
			this.p0 = p0;
		}

		Com.Monetization.Ads.Mediation.Rewarded.MediatedReward p0;
		public Com.Monetization.Ads.Mediation.Rewarded.MediatedReward P0 {
			get { return p0; }
		}
	}


	/// <summary>
	/// Carries the load error from the Java onRewardedAdFailedToLoad callback to handlers. P0 can
	/// be null.
	/// </summary>
	public class RewardedAdFailedToLoadEventArgs : EventArgs
	{

		// This class is used to pass the event arguments for the backing Java method

		public RewardedAdFailedToLoadEventArgs (Com.Monetization.Ads.Mediation.Base.MediatedAdRequestError p0)
		{
			this.p0 = p0;
		}

		Com.Monetization.Ads.Mediation.Base.MediatedAdRequestError p0;
		public Com.Monetization.Ads.Mediation.Base.MediatedAdRequestError P0 {
			get { return p0; }
		}
	}

}
