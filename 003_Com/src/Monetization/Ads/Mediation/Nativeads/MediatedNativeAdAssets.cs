/*
 * Exposes a Java native-ad asset object and its nested builder to C# through JNI peer bindings.
 * Each getter or builder method names a Java method by a name-plus-signature string, invokes it
 * through the type's static `_members` table, and wraps the returned JNI local reference as a
 * managed string or peer object. An asset set is made by creating a `Builder`, chaining its
 * setters (each returns a `Builder` wrapper for whatever Java object the setter returns), then
 * calling `Build`; the asset class itself only exposes getters. String arguments are copied into
 * new Java strings whose local references are freed in `finally` blocks, while object arguments
 * pass their existing handles and are kept alive until the call returns.
 */
namespace Com.Monetization.Ads.Mediation.Nativeads {

	/// <summary>
	/// Binds this managed type to the Java class named in the string; `DoNotGenerateAcw=true` stops
	/// the build from generating an Android callable wrapper, because the Java class already exists
	/// and this type only wraps it.
	/// </summary>
	[global::Android.Runtime.Register ("com/monetization/ads/mediation/nativeads/MediatedNativeAdAssets", DoNotGenerateAcw=true)]
	public sealed class MediatedNativeAdAssets : global::Java.Lang.Object {

		/// <summary>
		/// Raw JNI handle of the bound Java class, read from the static peer-members table, so
		/// every instance and the `Builder` code see the same class reference.
		/// </summary>
		internal new static nint class_ref {
			get {
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base `Java.Lang.Object` machinery this type's own member table, so method
		/// lookups resolve against the bound Java class and not a base class; hidden from debuggers
		/// and editor completion because callers never need it.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// Reports this binding's Java class handle to the base class machinery; it comes from the
		/// same peer type as `class_ref`, so the two always agree.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override nint ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Managed counterpart of `ThresholdClass`, taken from the peer table created for
		/// `typeof(MediatedNativeAdAssets)`.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
		[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wrapping constructor the binding runtime uses when a Java reference must be surfaced as
		/// this type, as in `Build` and `GetObject`; `transfer` says whether the wrapper takes
		/// over, copies or leaves the incoming reference. Being internal, C# code cannot wrap an
		/// arbitrary handle itself and obtains assets through the builder.
		/// </summary>
		internal MediatedNativeAdAssets (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{}

		/// <summary>
		/// Created once per type and shared by all instances; it caches Java method IDs keyed by
		/// the `__id` strings below, so each Java method is resolved on its first call and reused
		/// afterwards.
		/// </summary>
		static readonly global::Java.Interop.JniPeerMembers _members =
			new global::Android.Runtime.XAPeerMembers ("com/monetization/ads/mediation/nativeads/MediatedNativeAdAssets", typeof (MediatedNativeAdAssets));

		/// <summary>
		/// String getters all follow this pattern: a no-argument virtual call to the Java getter,
		/// then conversion of the returned local reference into a .NET string. A Java null comes
		/// back as a C# null, and each read makes a new call and a new managed string.
		/// </summary>
		public unsafe string? Age {
			[global::Android.Runtime.Register ("getAge", "()Ljava/lang/String;", "")]
			get  {
				// Method name, a dot, then the JNI signature: `()` means no parameters and
				// `Ljava/lang/String;` a `java.lang.String` return. It must match the Java
				// declaration exactly or method lookup fails at runtime.
				const string __id = "getAge.()Ljava/lang/String;";
				try {
					// `null` is passed as the argument pointer because the getter takes no
					// parameters; the call dispatches virtually, so an override in a Java subclass
					// of the asset class would run.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// `TransferLocalRef` lets `GetString` delete the local reference after copying
					// the characters, so repeated reads do not grow the thread's local reference
					// table.
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same call-and-convert pattern as `Age`, bound to the Java `getBody` method.
		/// </summary>
		public unsafe string? Body {
			[global::Android.Runtime.Register ("getBody", "()Ljava/lang/String;", "")]
			get  {
				const string __id = "getBody.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same string pattern, bound to `getCallToAction`; the value passes through unchanged and
		/// is neither trimmed nor checked here.
		/// </summary>
		public unsafe string? CallToAction {
			[global::Android.Runtime.Register ("getCallToAction", "()Ljava/lang/String;", "")]
			get  {
				const string __id = "getCallToAction.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same string pattern, bound to `getDomain`; whatever text the Java side stored is
		/// returned as is, with no parsing or validation.
		/// </summary>
		public unsafe string? Domain {
			[global::Android.Runtime.Register ("getDomain", "()Ljava/lang/String;", "")]
			get  {
				const string __id = "getDomain.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Object getters differ from string getters only in the final wrap: `GetObject` turns the
		/// returned reference into a `MediatedNativeAdImage` peer, or returns null when Java
		/// returns null.
		/// </summary>
		public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdImage? Favicon {
			[global::Android.Runtime.Register ("getFavicon", "()Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdImage;", "")]
			get  {
				const string __id = "getFavicon.()Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdImage;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					// With `TransferLocalRef` the wrapper takes ownership of the local reference,
					// so no separate delete is needed here; `GetObject` may hand back an already
					// registered wrapper for the same Java object rather than a new one.
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdImage> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same image-wrapping pattern as `Favicon`, bound to `getIcon`.
		/// </summary>
		public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdImage? Icon {
			[global::Android.Runtime.Register ("getIcon", "()Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdImage;", "")]
			get  {
				const string __id = "getIcon.()Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdImage;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdImage> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same image-wrapping pattern, bound to `getImage`; its return type is the same image
		/// class as `Icon` and `Favicon`.
		/// </summary>
		public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdImage? Image {
			[global::Android.Runtime.Register ("getImage", "()Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdImage;", "")]
			get  {
				const string __id = "getImage.()Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdImage;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdImage> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Unlike the image getters, the result is wrapped as `MediatedNativeAdMedia`; the generic
		/// argument to `GetObject` must match the Java return type in the signature.
		/// </summary>
		public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdMedia? Media {
			[global::Android.Runtime.Register ("getMedia", "()Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdMedia;", "")]
			get  {
				const string __id = "getMedia.()Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdMedia;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdMedia> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Returned as text exactly as Java holds it; this binding does no numeric or currency
		/// conversion.
		/// </summary>
		public unsafe string? Price {
			[global::Android.Runtime.Register ("getPrice", "()Ljava/lang/String;", "")]
			get  {
				const string __id = "getPrice.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Rating is typed as a string in the Java signature, so callers needing a number must
		/// parse it themselves, for example "4.5" into 4.5.
		/// </summary>
		public unsafe string? Rating {
			[global::Android.Runtime.Register ("getRating", "()Ljava/lang/String;", "")]
			get  {
				const string __id = "getRating.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Review count is also carried as a string, not an integer, following the
		/// `()Ljava/lang/String;` signature.
		/// </summary>
		public unsafe string? ReviewCount {
			[global::Android.Runtime.Register ("getReviewCount", "()Ljava/lang/String;", "")]
			get  {
				const string __id = "getReviewCount.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same string-getter pattern, bound to `getSponsored`.
		/// </summary>
		public unsafe string? Sponsored {
			[global::Android.Runtime.Register ("getSponsored", "()Ljava/lang/String;", "")]
			get  {
				const string __id = "getSponsored.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Same string-getter pattern, bound to `getTitle`.
		/// </summary>
		public unsafe string? Title {
			[global::Android.Runtime.Register ("getTitle", "()Ljava/lang/String;", "")]
			get  {
				const string __id = "getTitle.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Last getter, bound to `getWarning`; like the rest it returns null when the Java side
		/// holds no value.
		/// </summary>
		public unsafe string? Warning {
			[global::Android.Runtime.Register ("getWarning", "()Ljava/lang/String;", "")]
			get  {
				const string __id = "getWarning.()Ljava/lang/String;";
				try {
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Android.Runtime.JNIEnv.GetString (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}
		}

		/// <summary>
		/// Nested wrapper for the Java inner class; the `$` in the name is how JNI spells an inner
		/// class of `MediatedNativeAdAssets`.
		/// </summary>
		[global::Android.Runtime.Register ("com/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder", DoNotGenerateAcw=true)]
		public sealed class Builder : global::Java.Lang.Object {

			/// <summary>
			/// Builder has its own peer table, so this handle is that of the inner Java class and
			/// differs from the outer class's `class_ref`.
			/// </summary>
			internal new static nint class_ref {
				get {
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Returns the builder's own member table, so builder method IDs are looked up on the
			/// inner Java class.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Builder counterpart of the outer threshold class, read from the builder's peer type.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override nint ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Managed threshold type for the builder, from the table built for
			/// `typeof(MediatedNativeAdAssets.Builder)`.
			/// </summary>
			[global::System.Diagnostics.DebuggerBrowsable (global::System.Diagnostics.DebuggerBrowsableState.Never)]
			[global::System.ComponentModel.EditorBrowsable (global::System.ComponentModel.EditorBrowsableState.Advanced)]
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Wrapping constructor the runtime uses when a setter's returned Java builder needs a
			/// managed peer that is not already registered.
			/// </summary>
			internal Builder (nint javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
			{}

			/// <summary>
			/// Static table for the inner class, shared by every builder instance and by every
			/// setter call.
			/// </summary>
			static readonly global::Java.Interop.JniPeerMembers _members =
				new global::Android.Runtime.XAPeerMembers ("com/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder", typeof (MediatedNativeAdAssets.Builder));

			/// <summary>
			/// Public constructor that creates a fresh Java builder. The base call starts with a
			/// zero handle and `DoNotTransfer`, so no Java object exists until the body runs.
			/// </summary>
			[global::Android.Runtime.Register (".ctor", "()V", "")]
			public unsafe Builder () : base (
				global::System.IntPtr.Zero,
				global::Android.Runtime.JniHandleOwnership.DoNotTransfer)
			{
				// A non-zero handle means the runtime already bound this wrapper to an existing
				// Java object, so creating another would leave two Java builders for one wrapper.
				if (Handle != global::System.IntPtr.Zero)
					return;

				// JNI signature of the Java no-argument constructor, returning void.
				const string __id = "()V";
				try {

					global::Java.Interop.JniObjectReference __result;
					{
					// Creates the Java instance for the runtime type `GetType()`; since `Builder`
					// is sealed, this is always the builder class itself.
					__result = _members.InstanceMethods.StartCreateInstance (__id, GetType (), null);
					// Binds the new local reference to this wrapper before `FinishCreateInstance`,
					// so the Java object is already registered to this instance when construction
					// completes.
					SetHandle (__result.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
					_members.InstanceMethods.FinishCreateInstance (__id, this, null);
					}
				} finally {
				}
			}

			/// <summary>
			/// Asks the Java builder for the finished asset object and wraps the returned
			/// reference; null is returned if Java returns null, and any Java exception from the
			/// call propagates.
			/// </summary>
			[global::Android.Runtime.Register ("build", "()Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets;", "")]
			public unsafe MediatedNativeAdAssets? Build ()
			{
				const string __id = "build.()Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets;";
				try {
					// No arguments are passed, so the asset reflects whatever fields the earlier
					// setter calls left on the Java builder.
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, null);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
				}
			}

			/// <summary>
			/// String setters share this shape: copy the .NET string into a new Java string, pass
			/// it as the single argument, wrap the returned builder, and free the temporary Java
			/// string.
			/// </summary>
			[global::Android.Runtime.Register ("setAge", "(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;", "")]
			public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder? SetAge (string? age)
			{
				const string __id = "setAge.(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;";
				// Allocates a Java string local reference; a null `age` yields a zero handle,
				// which Java receives as null, so passing null is allowed.
				global::System.IntPtr native_age = global::Android.Runtime.JNIEnv.NewString (age);
				try {
					// One argument slot on the stack, valid only for this call; it is never stored
					// beyond the JNI invocation.
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_age);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					// Wraps the builder returned by Java so calls can be chained, for example `new
					// Builder().SetAge(a).SetBody(b).Build()`.
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					// Freed in `finally` so the temporary Java string is released even if the Java
					// setter throws; long setter chains would otherwise fill the local reference
					// table.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_age);
				}
			}

			/// <summary>
			/// Same string-setter pattern as `SetAge`, targeting `setBody`.
			/// </summary>
			[global::Android.Runtime.Register ("setBody", "(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;", "")]
			public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder? SetBody (string? body)
			{
				const string __id = "setBody.(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;";
				global::System.IntPtr native_body = global::Android.Runtime.JNIEnv.NewString (body);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_body);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the temporary Java copy of `body`; the managed string itself is
					// untouched.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_body);
				}
			}

			/// <summary>
			/// Same string-setter pattern, targeting `setCallToAction`.
			/// </summary>
			[global::Android.Runtime.Register ("setCallToAction", "(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;", "")]
			public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder? SetCallToAction (string? callToAction)
			{
				const string __id = "setCallToAction.(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;";
				global::System.IntPtr native_callToAction = global::Android.Runtime.JNIEnv.NewString (callToAction);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_callToAction);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_callToAction);
				}
			}

			/// <summary>
			/// Same string-setter pattern, targeting `setDomain`; the text is copied into Java as
			/// is.
			/// </summary>
			[global::Android.Runtime.Register ("setDomain", "(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;", "")]
			public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder? SetDomain (string? domain)
			{
				const string __id = "setDomain.(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;";
				global::System.IntPtr native_domain = global::Android.Runtime.JNIEnv.NewString (domain);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_domain);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_domain);
				}
			}

			/// <summary>
			/// Object setters pass the image's existing handle and create no new reference, so
			/// there is nothing to delete afterwards.
			/// </summary>
			[global::Android.Runtime.Register ("setFavicon", "(Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdImage;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;", "")]
			public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder? SetFavicon (global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdImage? favicon)
			{
				const string __id = "setFavicon.(Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdImage;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;";
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					// A null image becomes a zero handle, which Java sees as null; otherwise the
					// handle of the given wrapper is passed directly.
					__args [0] = new global::Java.Interop.JniArgumentValue ((favicon == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) favicon).Handle);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps the `favicon` wrapper reachable until the Java call has returned, so
					// the garbage collector cannot finalize it and release its handle while Java
					// is still using it.
					global::System.GC.KeepAlive (favicon);
				}
			}

			/// <summary>
			/// Same object-setter pattern as `SetFavicon`, targeting `setIcon`.
			/// </summary>
			[global::Android.Runtime.Register ("setIcon", "(Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdImage;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;", "")]
			public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder? SetIcon (global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdImage? icon)
			{
				const string __id = "setIcon.(Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdImage;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;";
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue ((icon == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) icon).Handle);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps `icon` reachable through the JNI call for the same reason as in
					// `SetFavicon`.
					global::System.GC.KeepAlive (icon);
				}
			}

			/// <summary>
			/// Same object-setter pattern, targeting `setImage`.
			/// </summary>
			[global::Android.Runtime.Register ("setImage", "(Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdImage;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;", "")]
			public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder? SetImage (global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdImage? image)
			{
				const string __id = "setImage.(Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdImage;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;";
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue ((image == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) image).Handle);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::System.GC.KeepAlive (image);
				}
			}

			/// <summary>
			/// Takes a `MediatedNativeAdMedia`, not an image; the cast to `Java.Lang.Object` exists
			/// only to read its JNI handle.
			/// </summary>
			[global::Android.Runtime.Register ("setMedia", "(Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdMedia;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;", "")]
			public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder? SetMedia (global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdMedia? media)
			{
				const string __id = "setMedia.(Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdMedia;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;";
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue ((media == null) ? global::System.IntPtr.Zero : ((global::Java.Lang.Object) media).Handle);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					// Keeps `media` reachable until the Java setter returns.
					global::System.GC.KeepAlive (media);
				}
			}

			/// <summary>
			/// Same string-setter pattern, targeting `setPrice`; the price text is passed without
			/// formatting.
			/// </summary>
			[global::Android.Runtime.Register ("setPrice", "(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;", "")]
			public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder? SetPrice (string? price)
			{
				const string __id = "setPrice.(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;";
				global::System.IntPtr native_price = global::Android.Runtime.JNIEnv.NewString (price);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_price);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_price);
				}
			}

			/// <summary>
			/// Rating is passed as text, matching the string parameter in the Java signature.
			/// </summary>
			[global::Android.Runtime.Register ("setRating", "(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;", "")]
			public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder? SetRating (string? rating)
			{
				const string __id = "setRating.(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;";
				global::System.IntPtr native_rating = global::Android.Runtime.JNIEnv.NewString (rating);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_rating);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_rating);
				}
			}

			/// <summary>
			/// Review count is passed as text; a number must be converted to a string before
			/// calling.
			/// </summary>
			[global::Android.Runtime.Register ("setReviewCount", "(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;", "")]
			public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder? SetReviewCount (string? reviewCount)
			{
				const string __id = "setReviewCount.(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;";
				global::System.IntPtr native_reviewCount = global::Android.Runtime.JNIEnv.NewString (reviewCount);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_reviewCount);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_reviewCount);
				}
			}

			/// <summary>
			/// Same string-setter pattern, targeting `setSponsored`.
			/// </summary>
			[global::Android.Runtime.Register ("setSponsored", "(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;", "")]
			public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder? SetSponsored (string? sponsored)
			{
				const string __id = "setSponsored.(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;";
				global::System.IntPtr native_sponsored = global::Android.Runtime.JNIEnv.NewString (sponsored);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_sponsored);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_sponsored);
				}
			}

			/// <summary>
			/// Same string-setter pattern, targeting `setTitle`.
			/// </summary>
			[global::Android.Runtime.Register ("setTitle", "(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;", "")]
			public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder? SetTitle (string? title)
			{
				const string __id = "setTitle.(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;";
				global::System.IntPtr native_title = global::Android.Runtime.JNIEnv.NewString (title);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_title);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_title);
				}
			}

			/// <summary>
			/// Last string setter, targeting `setWarning`.
			/// </summary>
			[global::Android.Runtime.Register ("setWarning", "(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;", "")]
			public unsafe global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder? SetWarning (string? warning)
			{
				const string __id = "setWarning.(Ljava/lang/String;)Lcom/monetization/ads/mediation/nativeads/MediatedNativeAdAssets$Builder;";
				global::System.IntPtr native_warning = global::Android.Runtime.JNIEnv.NewString (warning);
				try {
					global::Java.Interop.JniArgumentValue* __args = stackalloc global::Java.Interop.JniArgumentValue [1];
					__args [0] = new global::Java.Interop.JniArgumentValue (native_warning);
					var __rm = _members.InstanceMethods.InvokeAbstractObjectMethod (__id, this, __args);
					return global::Java.Lang.Object.GetObject<global::Com.Monetization.Ads.Mediation.Nativeads.MediatedNativeAdAssets.Builder> (__rm.Handle, global::Android.Runtime.JniHandleOwnership.TransferLocalRef);
				} finally {
					// Releases the temporary Java copy of `warning`, whether or not the Java call
					// succeeded.
					global::Android.Runtime.JNIEnv.DeleteLocalRef (native_warning);
				}
			}

		}
	}
}
