/*
 * Exposes a Java adapter info object to managed code as an opaque wrapper. It has no public
 * constructor or methods, so instances only come from existing Java references wrapped through the
 * internal constructor.
 */
using System;
using Android.Views;
using Android.Runtime;

namespace Com.Yandex.Mobile.Ads.Mediation.Base {
	/// <java-name>com/yandex/mobile/ads/mediation/base/MediatedAdapterInfo</java-name>
	[global::Android.Runtime.RegisterAttribute ("com/yandex/mobile/ads/mediation/base/MediatedAdapterInfo", DoNotGenerateAcw=true)]
	public sealed class MediatedAdapterInfo : global::Java.Lang.Object {
		/// <summary>
		/// Binding table for the Java class; class_ref and both threshold members read from it.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members = new XAPeerMembers ("com/yandex/mobile/ads/mediation/base/MediatedAdapterInfo", typeof (MediatedAdapterInfo));

		internal static new IntPtr class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// transfer says whether this wrapper takes over javaReference or leaves it with the
		/// caller.
		/// </summary>
		internal MediatedAdapterInfo (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

	}
}
