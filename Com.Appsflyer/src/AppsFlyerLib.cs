/*
 * Lets C# code use the Java class com/appsflyer/AppsFlyerLib through an abstract managed peer, and
 * lets managed subclasses serve calls that Java makes on that class. Each Java member is mapped by
 * a Register attribute that gives the Java name, the JNI signature and the name of a static
 * connector. Each connector builds a delegate around a static n_ marshaler the first time it runs,
 * then caches it in a matching cb_ field. The marshaler turns raw JNI handles into managed
 * objects, calls the abstract member on the managed instance, and turns any result back into a JNI
 * value. Static calls and construction go the other way, through the shared _members table.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Appsflyer {
	/// <java-name>
	/// com/appsflyer/AppsFlyerLib
	/// </java-name>
	[global::Android.Runtime.Register ("com/appsflyer/AppsFlyerLib", DoNotGenerateAcw=true)]
	public abstract partial class AppsFlyerLib : global::Java.Lang.Object {

		/// <java-name>
		/// hostName
		/// </java-name>
		public abstract string HostName {
			// Maps the getter to Java getHostName. The signature ()Ljava/lang/String; reads as no
			// parameters and a String result. The third argument names the connector below, which
			// supplies the callback used when Java calls this method on a managed subclass.
			[global::Android.Runtime.Register ("getHostName", "()Ljava/lang/String;", "GetGetHostNameHandler")] get;
			// Maps the setter to setHostName. The signature (Ljava/lang/String;)V reads as one
			// String in and void out. The getter and the setter each name their own connector, so
			// one property override in a subclass answers both Java methods.
			[global::Android.Runtime.Register ("setHostName", "(Ljava/lang/String;)V", "GetSetHostName_Ljava_lang_String_Handler")] set;
		}
		/// <summary>
		/// Holds the delegate for the getHostName callback. It stays null until
		/// GetGetHostNameHandler first runs, and that call's delegate is returned on every later
		/// call.
		/// </summary>
		static global::System.Delegate cb_getHostName;
		/// <summary>
		/// Holds the delegate for the setHostName callback. It is filled separately from the
		/// getter's field because the two callbacks have different delegate shapes.
		/// </summary>
		static global::System.Delegate cb_setHostName_Ljava_lang_String_;
		/// <summary>
		/// Connector named by the getter's Register attribute. It returns a JNI-callable delegate
		/// over n_GetHostName, created through JNINativeWrapper.CreateDelegate.
		/// </summary>
		static global::System.Delegate GetGetHostNameHandler ()
		{
			// Creates the delegate only when none is cached yet. The cast to Func<IntPtr, IntPtr,
			// IntPtr> fixes the shape as JNI environment, this handle and returned String handle;
			// if it does not match n_GetHostName's parameter list, the code does not compile.
			if (cb_getHostName == null)
				cb_getHostName = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr>) n_GetHostName);
			return cb_getHostName;
		}

		/// <summary>
		/// Runs when Java calls getHostName on an object whose managed peer overrides HostName.
		/// jnienv is the calling thread's JNI environment and native__this is the handle of the
		/// Java object being called.
		/// </summary>
		static IntPtr n_GetHostName (IntPtr jnienv, IntPtr native__this)
		{
			// GetObject with DoNotTransfer finds or wraps the managed peer without taking
			// ownership of native__this, because the JNI caller still owns that reference. The
			// getter's managed string is then turned into a new Java String, and that local
			// reference becomes the return value Java receives.
			return global::Android.Runtime.JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).HostName);
		}

		[global::System.Obsolete]
		static void n_SetHostName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the target object before the argument. Both lookups use DoNotTransfer, so
			// neither managed wrapper releases a reference that the Java caller owns.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the incoming java.lang.String handle into a managed string so that the C#
			// setter can take it.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The assignment dispatches to the subclass's setter override. Because setHostName is
			// void in Java, nothing is handed back.
			__this.HostName = p0;
		}
		[global::System.Obsolete]
		static global::System.Delegate GetSetHostName_Ljava_lang_String_Handler ()
		{
			// An Action is used instead of a Func because the Java setter returns void. The three
			// IntPtr slots are the environment, this and the String argument.
			if (cb_setHostName_Ljava_lang_String_ == null)
				cb_setHostName_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetHostName_Ljava_lang_String_);
			return cb_setHostName_Ljava_lang_String_;
		}
		/// <java-name>
		/// hostPrefix
		/// </java-name>
		public abstract string HostPrefix {
			// Only a getter is declared, so this class maps just getHostPrefix for this property
			// and registers no Java setter for it.
			[global::Android.Runtime.Register ("getHostPrefix", "()Ljava/lang/String;", "GetGetHostPrefixHandler")] get;
		}
		/// <summary>
		/// Cached callback delegate for getHostPrefix, filled on the first call to its connector.
		/// </summary>
		static global::System.Delegate cb_getHostPrefix;
		/// <summary>
		/// Connector for getHostPrefix. It follows the same lazy-cache pattern as the HostName
		/// getter, with a delegate that returns a String handle.
		/// </summary>
		static global::System.Delegate GetGetHostPrefixHandler ()
		{
			// The Func shape matches n_GetHostPrefix, which takes the environment and this and
			// returns the handle of a new Java String.
			if (cb_getHostPrefix == null)
				cb_getHostPrefix = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr>) n_GetHostPrefix);
			return cb_getHostPrefix;
		}

		/// <summary>
		/// Java-to-managed bridge for getHostPrefix. It reads the abstract property on the resolved
		/// peer.
		/// </summary>
		static IntPtr n_GetHostPrefix (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the peer without taking ownership of the handle, reads HostPrefix, and
			// wraps the managed result in a new Java String that it returns to the JVM.
			return global::Android.Runtime.JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).HostPrefix);
		}

		/// <java-name>
		/// getInstance
		/// </java-name>
		public static unsafe global::Com.Appsflyer.AppsFlyerLib Instance {
			// getInstance is static in Java. Static members cannot be overridden, so the connector
			// argument is empty and the method is only ever called from managed code into Java.
			[global::Android.Runtime.Register ("getInstance", "()Lcom/appsflyer/AppsFlyerLib;", "")]
			get {
				// Calls the static Java method through the member table, using the key
				// "name.signature". The returned local reference goes to GetObject with
				// TransferLocalRef, so the managed wrapper takes over that reference and becomes
				// responsible for releasing it.
				return global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (_members.StaticMethods.InvokeObjectMethod ("getInstance.()Lcom/appsflyer/AppsFlyerLib;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <java-name>
		/// isTrackingStopped
		/// </java-name>
		public abstract bool IsTrackingStopped {
			// Maps to isTrackingStopped. The signature ()Z means no parameters and a JNI boolean
			// result.
			[global::Android.Runtime.Register ("isTrackingStopped", "()Z", "GetIsTrackingStoppedHandler")] get;
		}
		/// <summary>
		/// Cached delegate for the isTrackingStopped callback. It stays null until the connector
		/// below runs.
		/// </summary>
		static global::System.Delegate cb_isTrackingStopped;
		/// <summary>
		/// Connector for isTrackingStopped. It builds the callback once and then returns the cached
		/// copy.
		/// </summary>
		static global::System.Delegate GetIsTrackingStoppedHandler ()
		{
			// The result type bool in Func<IntPtr, IntPtr, bool> stands for the JNI boolean
			// directly, so no handle is created for the return value.
			if (cb_isTrackingStopped == null)
				cb_isTrackingStopped = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, bool>) n_IsTrackingStopped);
			return cb_isTrackingStopped;
		}

		/// <summary>
		/// Bridge for isTrackingStopped. It returns the property value of the managed peer.
		/// </summary>
		static bool n_IsTrackingStopped (IntPtr jnienv, IntPtr native__this)
		{
			// A primitive result needs no JNI conversion, so the property value is returned as it
			// is. Contrast this with the String getters, which must wrap their results in new Java
			// strings.
			return global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).IsTrackingStopped;
		}

		/// <java-name>
		/// getSdkVersion
		/// </java-name>
		public abstract string SdkVersion {
			// Maps the getter to getSdkVersion, with a String result and no parameters.
			[global::Android.Runtime.Register ("getSdkVersion", "()Ljava/lang/String;", "GetGetSdkVersionHandler")] get;
		}
		/// <summary>
		/// Callback cache for getSdkVersion.
		/// </summary>
		static global::System.Delegate cb_getSdkVersion;
		/// <summary>
		/// Connector for getSdkVersion. It creates the delegate on the first call only.
		/// </summary>
		static global::System.Delegate GetGetSdkVersionHandler ()
		{
			// The shape is environment plus this, returning the handle of a Java String, the same
			// as the other String getters in this class.
			if (cb_getSdkVersion == null)
				cb_getSdkVersion = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr>) n_GetSdkVersion);
			return cb_getSdkVersion;
		}

		/// <summary>
		/// Bridge for getSdkVersion. It resolves the peer and returns its SdkVersion as a Java
		/// String.
		/// </summary>
		static IntPtr n_GetSdkVersion (IntPtr jnienv, IntPtr native__this)
		{
			// Like the other getters, it does not take ownership of native__this, and the new
			// String reference is returned to Java for it to own.
			return global::Android.Runtime.JNIEnv.NewString (global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).SdkVersion);
		}

		/// <java-name>
		/// enableFacebookDeferredApplinks
		/// </java-name>
		[global::Android.Runtime.Register ("enableFacebookDeferredApplinks", "(Z)V", "GetEnableFacebookDeferredApplinks_ZHandler")]
		public abstract void EnableFacebookDeferredApplinks (bool p0);

		/// <summary>
		/// Callback cache for enableFacebookDeferredApplinks. The _Z suffix mirrors the single
		/// boolean in the signature (Z)V.
		/// </summary>
		static global::System.Delegate cb_enableFacebookDeferredApplinks_Z;
		/// <summary>
		/// Connector for enableFacebookDeferredApplinks. It hands Java a delegate over
		/// n_EnableFacebookDeferredApplinks_Z.
		/// </summary>
		static global::System.Delegate GetEnableFacebookDeferredApplinks_ZHandler ()
		{
			// Action<IntPtr, IntPtr, bool> matches a void method that takes one boolean after the
			// environment and this.
			if (cb_enableFacebookDeferredApplinks_Z == null)
				cb_enableFacebookDeferredApplinks_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, bool>) n_EnableFacebookDeferredApplinks_Z);
			return cb_enableFacebookDeferredApplinks_Z;
		}

		/// <summary>
		/// Bridge for enableFacebookDeferredApplinks. The boolean arrives as a plain value and is
		/// passed on unchanged.
		/// </summary>
		static void n_EnableFacebookDeferredApplinks_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Resolves the peer and calls the override in one expression, because the only
			// argument needs no conversion.
			global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).EnableFacebookDeferredApplinks (p0);
		}

		/// <java-name>
		/// enableLocationCollection
		/// </java-name>
		[global::Android.Runtime.Register ("enableLocationCollection", "(Z)Lcom/appsflyer/AppsFlyerLib;", "GetEnableLocationCollection_ZHandler")]
		public abstract global::Com.Appsflyer.AppsFlyerLib EnableLocationCollection (bool p0);

		/// <summary>
		/// Callback cache for enableLocationCollection. Its signature
		/// (Z)Lcom/appsflyer/AppsFlyerLib; takes a boolean and returns an AppsFlyerLib, so calls
		/// can be chained.
		/// </summary>
		static global::System.Delegate cb_enableLocationCollection_Z;
		/// <summary>
		/// Connector for enableLocationCollection. The delegate it returns produces an object
		/// handle.
		/// </summary>
		static global::System.Delegate GetEnableLocationCollection_ZHandler ()
		{
			// The shape Func<IntPtr, IntPtr, bool, IntPtr> reads as environment, this and the
			// boolean flag, returning the handle of an AppsFlyerLib.
			if (cb_enableLocationCollection_Z == null)
				cb_enableLocationCollection_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, bool, IntPtr>) n_EnableLocationCollection_Z);
			return cb_enableLocationCollection_Z;
		}

		/// <summary>
		/// Bridge for enableLocationCollection. It returns whatever AppsFlyerLib object the
		/// override returns, which need not be the instance that was called.
		/// </summary>
		static IntPtr n_EnableLocationCollection_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// ToLocalJniHandle turns the returned managed peer into a local JNI reference, which
			// is what a JNI method must return for an object result.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer).EnableLocationCollection (p0));
		}

		/// <java-name>
		/// getAppsFlyerUID
		/// </java-name>
		[global::Android.Runtime.Register ("getAppsFlyerUID", "(Landroid/content/Context;)Ljava/lang/String;", "GetGetAppsFlyerUID_Landroid_content_Context_Handler")]
		public abstract string GetAppsFlyerUID (global::Android.Content.Context p0);

		/// <summary>
		/// Callback cache for getAppsFlyerUID. The suffix _Landroid_content_Context_ spells out the
		/// Context parameter of the signature (Landroid/content/Context;)Ljava/lang/String;.
		/// </summary>
		static global::System.Delegate cb_getAppsFlyerUID_Landroid_content_Context_;
		/// <summary>
		/// Connector for getAppsFlyerUID. The delegate takes one object argument and returns a
		/// String handle.
		/// </summary>
		static global::System.Delegate GetGetAppsFlyerUID_Landroid_content_Context_Handler ()
		{
			// Four IntPtr type arguments: environment, this, the Context handle and the returned
			// String handle.
			if (cb_getAppsFlyerUID_Landroid_content_Context_ == null)
				cb_getAppsFlyerUID_Landroid_content_Context_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetAppsFlyerUID_Landroid_content_Context_);
			return cb_getAppsFlyerUID_Landroid_content_Context_;
		}

		/// <summary>
		/// Bridge for getAppsFlyerUID. native_p0 is the Java Context that the caller passed in.
		/// </summary>
		static IntPtr n_GetAppsFlyerUID_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the object that receives the call. Ownership of the handle stays with the
			// JNI caller.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Context handle as a managed Android.Content.Context so that the override
			// gets a typed argument. DoNotTransfer again leaves the caller's reference alone.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls the override and wraps the managed string it returns in a new Java String for
			// the JVM.
			return global::Android.Runtime.JNIEnv.NewString (__this.GetAppsFlyerUID (p0));
		}

		/// <java-name>
		/// getAttributionId
		/// </java-name>
		[global::Android.Runtime.Register ("getAttributionId", "(Landroid/content/Context;)Ljava/lang/String;", "GetGetAttributionId_Landroid_content_Context_Handler")]
		public abstract string GetAttributionId (global::Android.Content.Context p0);

		/// <summary>
		/// Callback cache for getAttributionId. Its shape is the same as getAppsFlyerUID's: a
		/// Context in and a String out.
		/// </summary>
		static global::System.Delegate cb_getAttributionId_Landroid_content_Context_;
		/// <summary>
		/// Connector for getAttributionId. It builds its delegate lazily, like the others.
		/// </summary>
		static global::System.Delegate GetGetAttributionId_Landroid_content_Context_Handler ()
		{
			// The delegate shape must match n_GetAttributionId_Landroid_content_Context_ exactly,
			// or the cast does not compile.
			if (cb_getAttributionId_Landroid_content_Context_ == null)
				cb_getAttributionId_Landroid_content_Context_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetAttributionId_Landroid_content_Context_);
			return cb_getAttributionId_Landroid_content_Context_;
		}

		/// <summary>
		/// Bridge for getAttributionId. It converts the Context, calls the override and returns a
		/// new Java String.
		/// </summary>
		static IntPtr n_GetAttributionId_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// The peer is resolved first, with the caller keeping ownership of native__this.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Turns the Context argument into its managed wrapper before the call.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The String returned to Java comes from NewString over the override's result.
			return global::Android.Runtime.JNIEnv.NewString (__this.GetAttributionId (p0));
		}

		/// <java-name>
		/// getOutOfStore
		/// </java-name>
		[global::Android.Runtime.Register ("getOutOfStore", "(Landroid/content/Context;)Ljava/lang/String;", "GetGetOutOfStore_Landroid_content_Context_Handler")]
		public abstract string GetOutOfStore (global::Android.Content.Context p0);

		/// <summary>
		/// Callback cache for getOutOfStore. This getter is separate from setOutOfStore, which has
		/// its own connector further down.
		/// </summary>
		static global::System.Delegate cb_getOutOfStore_Landroid_content_Context_;
		/// <summary>
		/// Connector for getOutOfStore. It takes a Context and returns a String handle.
		/// </summary>
		static global::System.Delegate GetGetOutOfStore_Landroid_content_Context_Handler ()
		{
			// Builds the delegate on first use and keeps it in the static field.
			if (cb_getOutOfStore_Landroid_content_Context_ == null)
				cb_getOutOfStore_Landroid_content_Context_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetOutOfStore_Landroid_content_Context_);
			return cb_getOutOfStore_Landroid_content_Context_;
		}

		/// <summary>
		/// Bridge for getOutOfStore. It follows the Context-in, String-out pattern.
		/// </summary>
		static IntPtr n_GetOutOfStore_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the managed receiver without taking ownership of its handle.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Context argument for the managed override.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Returns the override's result to Java as a new String reference.
			return global::Android.Runtime.JNIEnv.NewString (__this.GetOutOfStore (p0));
		}

		/// <java-name>
		/// init
		/// </java-name>
		[global::Android.Runtime.Register ("init", "(Ljava/lang/String;Lcom/appsflyer/AppsFlyerConversionListener;)Lcom/appsflyer/AppsFlyerLib;", "GetInit_Ljava_lang_String_Lcom_appsflyer_AppsFlyerConversionListener_Handler")]
		public abstract global::Com.Appsflyer.AppsFlyerLib Init (string p0, global::Com.Appsflyer.IAppsFlyerConversionListener p1);

		/// <summary>
		/// Callback cache for the two-argument init overload, which takes a String and a conversion
		/// listener and returns AppsFlyerLib.
		/// </summary>
		static global::System.Delegate cb_init_Ljava_lang_String_Lcom_appsflyer_AppsFlyerConversionListener_;
		[global::System.Obsolete]
		static global::System.Delegate GetInit_Ljava_lang_String_Lcom_appsflyer_AppsFlyerConversionListener_Handler ()
		{
			// Func with five IntPtr type arguments: environment, this, the String, the listener
			// and the returned object handle.
			if (cb_init_Ljava_lang_String_Lcom_appsflyer_AppsFlyerConversionListener_ == null)
				cb_init_Ljava_lang_String_Lcom_appsflyer_AppsFlyerConversionListener_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Init_Ljava_lang_String_Lcom_appsflyer_AppsFlyerConversionListener_);
			return cb_init_Ljava_lang_String_Lcom_appsflyer_AppsFlyerConversionListener_;
		}

		[global::System.Obsolete]
		static IntPtr n_Init_Ljava_lang_String_Lcom_appsflyer_AppsFlyerConversionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Resolves the receiving peer for this init call.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the first argument, a java.lang.String, into a managed string.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The listener arrives as a Java object handle. GetObject presents it through the
			// managed IAppsFlyerConversionListener interface so that the override can take it as
			// that type.
			global::Com.Appsflyer.IAppsFlyerConversionListener p1 = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IAppsFlyerConversionListener> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls the override and returns the resulting AppsFlyerLib as a local JNI reference,
			// matching the Lcom/appsflyer/AppsFlyerLib; return type.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Init (p0, p1));
		}

		/// <java-name>
		/// init
		/// </java-name>
		[global::Android.Runtime.Register ("init", "(Ljava/lang/String;Lcom/appsflyer/AppsFlyerConversionListener;Landroid/content/Context;)Lcom/appsflyer/AppsFlyerLib;", "GetInit_Ljava_lang_String_Lcom_appsflyer_AppsFlyerConversionListener_Landroid_content_Context_Handler")]
		public abstract global::Com.Appsflyer.AppsFlyerLib Init (string p0, global::Com.Appsflyer.IAppsFlyerConversionListener p1, global::Android.Content.Context p2);

		/// <summary>
		/// Callback cache for the three-argument init overload. Because its JNI signature adds a
		/// Context, it needs a separate cache field and connector from the two-argument overload.
		/// </summary>
		static global::System.Delegate cb_init_Ljava_lang_String_Lcom_appsflyer_AppsFlyerConversionListener_Landroid_content_Context_;
		/// <summary>
		/// Connector for init with String, listener and Context. The delegate it returns carries
		/// one more handle than the shorter overload's.
		/// </summary>
		static global::System.Delegate GetInit_Ljava_lang_String_Lcom_appsflyer_AppsFlyerConversionListener_Landroid_content_Context_Handler ()
		{
			// Func with six IntPtr type arguments: environment, this, three argument handles and
			// the returned handle.
			if (cb_init_Ljava_lang_String_Lcom_appsflyer_AppsFlyerConversionListener_Landroid_content_Context_ == null)
				cb_init_Ljava_lang_String_Lcom_appsflyer_AppsFlyerConversionListener_Landroid_content_Context_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_Init_Ljava_lang_String_Lcom_appsflyer_AppsFlyerConversionListener_Landroid_content_Context_);
			return cb_init_Ljava_lang_String_Lcom_appsflyer_AppsFlyerConversionListener_Landroid_content_Context_;
		}

		/// <summary>
		/// Bridge for the three-argument init. Arguments are converted in signature order: String,
		/// listener, Context.
		/// </summary>
		static IntPtr n_Init_Ljava_lang_String_Lcom_appsflyer_AppsFlyerConversionListener_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			// Resolves the receiver. The caller keeps ownership of every incoming handle
			// throughout this method.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the String argument.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the listener handle as IAppsFlyerConversionListener.
			global::Com.Appsflyer.IAppsFlyerConversionListener p1 = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IAppsFlyerConversionListener> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Context handle as the third argument.
			global::Android.Content.Context p2 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The override's returned object goes back to Java as a local reference.
			return global::Android.Runtime.JNIEnv.ToLocalJniHandle (__this.Init (p0, p1, p2));
		}

		/// <java-name>
		/// isPreInstalledApp
		/// </java-name>
		[global::Android.Runtime.Register ("isPreInstalledApp", "(Landroid/content/Context;)Z", "GetIsPreInstalledApp_Landroid_content_Context_Handler")]
		public abstract bool IsPreInstalledApp (global::Android.Content.Context p0);

		/// <summary>
		/// Callback cache for isPreInstalledApp. The signature (Landroid/content/Context;)Z takes a
		/// Context and returns a boolean.
		/// </summary>
		static global::System.Delegate cb_isPreInstalledApp_Landroid_content_Context_;
		/// <summary>
		/// Connector for isPreInstalledApp. The delegate returns a plain bool rather than a handle.
		/// </summary>
		static global::System.Delegate GetIsPreInstalledApp_Landroid_content_Context_Handler ()
		{
			// The shape is Func<IntPtr, IntPtr, IntPtr, bool>, with the Context as a handle and
			// the result as a primitive.
			if (cb_isPreInstalledApp_Landroid_content_Context_ == null)
				cb_isPreInstalledApp_Landroid_content_Context_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Func<IntPtr, IntPtr, IntPtr, bool>) n_IsPreInstalledApp_Landroid_content_Context_);
			return cb_isPreInstalledApp_Landroid_content_Context_;
		}

		/// <summary>
		/// Bridge for isPreInstalledApp. The only conversion it needs is the Context.
		/// </summary>
		static bool n_IsPreInstalledApp_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the peer whose override answers the question.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Context argument.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Returns the override's boolean as it is. JNI booleans need no wrapping.
			return __this.IsPreInstalledApp (p0);
		}

		/// <java-name>
		/// onPause
		/// </java-name>
		[global::Android.Runtime.Register ("onPause", "(Landroid/content/Context;)V", "GetOnPause_Landroid_content_Context_Handler")]
		public abstract void OnPause (global::Android.Content.Context p0);

		/// <summary>
		/// Callback cache for onPause, a void method that takes a Context.
		/// </summary>
		static global::System.Delegate cb_onPause_Landroid_content_Context_;
		/// <summary>
		/// Connector for onPause. It returns an Action delegate because nothing is returned to
		/// Java.
		/// </summary>
		static global::System.Delegate GetOnPause_Landroid_content_Context_Handler ()
		{
			// Action<IntPtr, IntPtr, IntPtr>: environment, this, and the Context handle.
			if (cb_onPause_Landroid_content_Context_ == null)
				cb_onPause_Landroid_content_Context_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_OnPause_Landroid_content_Context_);
			return cb_onPause_Landroid_content_Context_;
		}

		/// <summary>
		/// Bridge for onPause. It converts the Context and forwards the call.
		/// </summary>
		static void n_OnPause_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Context argument for the override.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls the override. Nothing is returned.
			__this.OnPause (p0);
		}

		/// <java-name>
		/// registerConversionListener
		/// </java-name>
		[global::Android.Runtime.Register ("registerConversionListener", "(Landroid/content/Context;Lcom/appsflyer/AppsFlyerConversionListener;)V", "GetRegisterConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_Handler")]
		public abstract void RegisterConversionListener (global::Android.Content.Context p0, global::Com.Appsflyer.IAppsFlyerConversionListener p1);

		/// <summary>
		/// Callback cache for registerConversionListener, whose signature takes a Context first and
		/// then a listener.
		/// </summary>
		static global::System.Delegate cb_registerConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_;
		/// <summary>
		/// Connector for registerConversionListener. It builds the delegate on first use.
		/// </summary>
		static global::System.Delegate GetRegisterConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_Handler ()
		{
			// Action with four IntPtr slots. The two argument handles follow the environment and
			// this, in signature order.
			if (cb_registerConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_ == null)
				cb_registerConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_RegisterConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_);
			return cb_registerConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_;
		}

		/// <summary>
		/// Bridge for registerConversionListener. The parameter order Context then listener must
		/// match the JNI signature, or the arguments would be wrapped as the wrong types.
		/// </summary>
		static void n_RegisterConversionListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerConversionListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Context argument.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Presents the Java listener object through IAppsFlyerConversionListener.
			global::Com.Appsflyer.IAppsFlyerConversionListener p1 = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IAppsFlyerConversionListener> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards both arguments to the override.
			__this.RegisterConversionListener (p0, p1);
		}

		/// <java-name>
		/// registerValidatorListener
		/// </java-name>
		[global::Android.Runtime.Register ("registerValidatorListener", "(Landroid/content/Context;Lcom/appsflyer/AppsFlyerInAppPurchaseValidatorListener;)V", "GetRegisterValidatorListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerInAppPurchaseValidatorListener_Handler")]
		public abstract void RegisterValidatorListener (global::Android.Content.Context p0, global::Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListener p1);

		/// <summary>
		/// Callback cache for registerValidatorListener. It has the same Context-then-listener
		/// layout as registerConversionListener, but the listener is an
		/// AppsFlyerInAppPurchaseValidatorListener.
		/// </summary>
		static global::System.Delegate cb_registerValidatorListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerInAppPurchaseValidatorListener_;
		/// <summary>
		/// Connector for registerValidatorListener.
		/// </summary>
		static global::System.Delegate GetRegisterValidatorListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerInAppPurchaseValidatorListener_Handler ()
		{
			// Builds the four-slot Action delegate the first time only.
			if (cb_registerValidatorListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerInAppPurchaseValidatorListener_ == null)
				cb_registerValidatorListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerInAppPurchaseValidatorListener_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_RegisterValidatorListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerInAppPurchaseValidatorListener_);
			return cb_registerValidatorListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerInAppPurchaseValidatorListener_;
		}

		/// <summary>
		/// Bridge for registerValidatorListener. It wraps both handles and forwards them.
		/// </summary>
		static void n_RegisterValidatorListener_Landroid_content_Context_Lcom_appsflyer_AppsFlyerInAppPurchaseValidatorListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Context argument.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the listener handle as IAppsFlyerInAppPurchaseValidatorListener.
			global::Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListener p1 = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IAppsFlyerInAppPurchaseValidatorListener> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls the override with the converted arguments.
			__this.RegisterValidatorListener (p0, p1);
		}

		/// <java-name>
		/// reportTrackSession
		/// </java-name>
		[global::Android.Runtime.Register ("reportTrackSession", "(Landroid/content/Context;)V", "GetReportTrackSession_Landroid_content_Context_Handler")]
		public abstract void ReportTrackSession (global::Android.Content.Context p0);

		/// <summary>
		/// Callback cache for reportTrackSession, a void method that takes a Context.
		/// </summary>
		static global::System.Delegate cb_reportTrackSession_Landroid_content_Context_;
		/// <summary>
		/// Connector for reportTrackSession.
		/// </summary>
		static global::System.Delegate GetReportTrackSession_Landroid_content_Context_Handler ()
		{
			// Creates the Action<IntPtr, IntPtr, IntPtr> delegate once.
			if (cb_reportTrackSession_Landroid_content_Context_ == null)
				cb_reportTrackSession_Landroid_content_Context_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_ReportTrackSession_Landroid_content_Context_);
			return cb_reportTrackSession_Landroid_content_Context_;
		}

		/// <summary>
		/// Bridge for reportTrackSession. It follows the same single-Context pattern as onPause.
		/// </summary>
		static void n_ReportTrackSession_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Context argument.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the call to the override.
			__this.ReportTrackSession (p0);
		}

		/// <java-name>
		/// sendAdRevenue
		/// </java-name>
		[global::Android.Runtime.Register ("sendAdRevenue", "(Landroid/content/Context;Ljava/util/Map;)V", "GetSendAdRevenue_Landroid_content_Context_Ljava_util_Map_Handler")]
		public abstract void SendAdRevenue (global::Android.Content.Context p0, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p1);

		/// <summary>
		/// Callback cache for sendAdRevenue, whose signature takes a Context and a java.util.Map.
		/// </summary>
		static global::System.Delegate cb_sendAdRevenue_Landroid_content_Context_Ljava_util_Map_;
		/// <summary>
		/// Connector for sendAdRevenue.
		/// </summary>
		static global::System.Delegate GetSendAdRevenue_Landroid_content_Context_Ljava_util_Map_Handler ()
		{
			// The Map arrives as an ordinary object handle, so the delegate shape is still all
			// IntPtr.
			if (cb_sendAdRevenue_Landroid_content_Context_Ljava_util_Map_ == null)
				cb_sendAdRevenue_Landroid_content_Context_Ljava_util_Map_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SendAdRevenue_Landroid_content_Context_Ljava_util_Map_);
			return cb_sendAdRevenue_Landroid_content_Context_Ljava_util_Map_;
		}

		/// <summary>
		/// Bridge for sendAdRevenue. It converts a Context and a Map before the call.
		/// </summary>
		static void n_SendAdRevenue_Landroid_content_Context_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Context argument.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// JavaDictionary<string, Java.Lang.Object>.FromJniHandle presents the Java Map handle
			// as the IDictionary type that the managed override declares. DoNotTransfer leaves the
			// map's reference with the caller.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p1 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the Context and the dictionary to the override.
			__this.SendAdRevenue (p0, p1);
		}

		/// <java-name>
		/// sendDeepLinkData
		/// </java-name>
		[global::Android.Runtime.Register ("sendDeepLinkData", "(Landroid/app/Activity;)V", "GetSendDeepLinkData_Landroid_app_Activity_Handler")]
		public abstract void SendDeepLinkData (global::Android.App.Activity p0);

		/// <summary>
		/// Callback cache for sendDeepLinkData. It takes an Activity, not a general Context, as
		/// (Landroid/app/Activity;)V shows.
		/// </summary>
		static global::System.Delegate cb_sendDeepLinkData_Landroid_app_Activity_;
		/// <summary>
		/// Connector for sendDeepLinkData.
		/// </summary>
		static global::System.Delegate GetSendDeepLinkData_Landroid_app_Activity_Handler ()
		{
			// Builds the single-handle Action delegate the first time only.
			if (cb_sendDeepLinkData_Landroid_app_Activity_ == null)
				cb_sendDeepLinkData_Landroid_app_Activity_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SendDeepLinkData_Landroid_app_Activity_);
			return cb_sendDeepLinkData_Landroid_app_Activity_;
		}

		/// <summary>
		/// Bridge for sendDeepLinkData.
		/// </summary>
		static void n_SendDeepLinkData_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the argument as Android.App.Activity, the type that the signature names.
			global::Android.App.Activity p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls the override.
			__this.SendDeepLinkData (p0);
		}

		/// <java-name>
		/// sendPushNotificationData
		/// </java-name>
		[global::Android.Runtime.Register ("sendPushNotificationData", "(Landroid/app/Activity;)V", "GetSendPushNotificationData_Landroid_app_Activity_Handler")]
		public abstract void SendPushNotificationData (global::Android.App.Activity p0);

		/// <summary>
		/// Callback cache for sendPushNotificationData. It has the same Activity-only shape as
		/// sendDeepLinkData.
		/// </summary>
		static global::System.Delegate cb_sendPushNotificationData_Landroid_app_Activity_;
		/// <summary>
		/// Connector for sendPushNotificationData.
		/// </summary>
		static global::System.Delegate GetSendPushNotificationData_Landroid_app_Activity_Handler ()
		{
			// Creates the delegate the first time the connector runs.
			if (cb_sendPushNotificationData_Landroid_app_Activity_ == null)
				cb_sendPushNotificationData_Landroid_app_Activity_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SendPushNotificationData_Landroid_app_Activity_);
			return cb_sendPushNotificationData_Landroid_app_Activity_;
		}

		/// <summary>
		/// Bridge for sendPushNotificationData.
		/// </summary>
		static void n_SendPushNotificationData_Landroid_app_Activity_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Activity argument.
			global::Android.App.Activity p0 = global::Java.Lang.Object.GetObject<global::Android.App.Activity> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the call to the override.
			__this.SendPushNotificationData (p0);
		}

		/// <java-name>
		/// setAdditionalData
		/// </java-name>
		[global::Android.Runtime.Register ("setAdditionalData", "(Ljava/util/HashMap;)V", "GetSetAdditionalData_Ljava_util_HashMap_Handler")]
		public abstract void SetAdditionalData (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p0);

		/// <summary>
		/// Callback cache for setAdditionalData. Its Java signature names java.util.HashMap
		/// specifically, while the managed member takes the wider IDictionary.
		/// </summary>
		static global::System.Delegate cb_setAdditionalData_Ljava_util_HashMap_;
		/// <summary>
		/// Connector for setAdditionalData.
		/// </summary>
		static global::System.Delegate GetSetAdditionalData_Ljava_util_HashMap_Handler ()
		{
			// Builds the delegate once. The map handle is one IntPtr slot.
			if (cb_setAdditionalData_Ljava_util_HashMap_ == null)
				cb_setAdditionalData_Ljava_util_HashMap_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetAdditionalData_Ljava_util_HashMap_);
			return cb_setAdditionalData_Ljava_util_HashMap_;
		}

		/// <summary>
		/// Bridge for setAdditionalData.
		/// </summary>
		static void n_SetAdditionalData_Ljava_util_HashMap_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// The incoming HashMap is presented through JavaDictionary as IDictionary<string,
			// Java.Lang.Object>, with values kept as Java objects.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the dictionary to the override.
			__this.SetAdditionalData (p0);
		}

		/// <java-name>
		/// setAndroidIdData
		/// </java-name>
		[global::Android.Runtime.Register ("setAndroidIdData", "(Ljava/lang/String;)V", "GetSetAndroidIdData_Ljava_lang_String_Handler")]
		public abstract void SetAndroidIdData (string p0);

		/// <summary>
		/// Callback cache for setAndroidIdData, which takes one String.
		/// </summary>
		static global::System.Delegate cb_setAndroidIdData_Ljava_lang_String_;
		/// <summary>
		/// Connector for setAndroidIdData.
		/// </summary>
		static global::System.Delegate GetSetAndroidIdData_Ljava_lang_String_Handler ()
		{
			// Builds the environment, this and String delegate once.
			if (cb_setAndroidIdData_Ljava_lang_String_ == null)
				cb_setAndroidIdData_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetAndroidIdData_Ljava_lang_String_);
			return cb_setAndroidIdData_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for setAndroidIdData.
		/// </summary>
		static void n_SetAndroidIdData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the String argument to a managed string.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls the override.
			__this.SetAndroidIdData (p0);
		}

		/// <java-name>
		/// setAppId
		/// </java-name>
		[global::Android.Runtime.Register ("setAppId", "(Ljava/lang/String;)V", "GetSetAppId_Ljava_lang_String_Handler")]
		public abstract void SetAppId (string p0);

		/// <summary>
		/// Callback cache for setAppId, which takes one String.
		/// </summary>
		static global::System.Delegate cb_setAppId_Ljava_lang_String_;
		/// <summary>
		/// Connector for setAppId.
		/// </summary>
		static global::System.Delegate GetSetAppId_Ljava_lang_String_Handler ()
		{
			// Creates the delegate on first use only.
			if (cb_setAppId_Ljava_lang_String_ == null)
				cb_setAppId_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetAppId_Ljava_lang_String_);
			return cb_setAppId_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for setAppId.
		/// </summary>
		static void n_SetAppId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the String argument.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the string to the override.
			__this.SetAppId (p0);
		}

		/// <java-name>
		/// setAppInviteOneLink
		/// </java-name>
		[global::Android.Runtime.Register ("setAppInviteOneLink", "(Ljava/lang/String;)V", "GetSetAppInviteOneLink_Ljava_lang_String_Handler")]
		public abstract void SetAppInviteOneLink (string p0);

		/// <summary>
		/// Callback cache for setAppInviteOneLink, which takes one String.
		/// </summary>
		static global::System.Delegate cb_setAppInviteOneLink_Ljava_lang_String_;
		/// <summary>
		/// Connector for setAppInviteOneLink.
		/// </summary>
		static global::System.Delegate GetSetAppInviteOneLink_Ljava_lang_String_Handler ()
		{
			// Creates the delegate on first use only.
			if (cb_setAppInviteOneLink_Ljava_lang_String_ == null)
				cb_setAppInviteOneLink_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetAppInviteOneLink_Ljava_lang_String_);
			return cb_setAppInviteOneLink_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for setAppInviteOneLink.
		/// </summary>
		static void n_SetAppInviteOneLink_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the String argument.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls the override.
			__this.SetAppInviteOneLink (p0);
		}

		/// <java-name>
		/// setCollectAndroidID
		/// </java-name>
		[global::Android.Runtime.Register ("setCollectAndroidID", "(Z)V", "GetSetCollectAndroidID_ZHandler")]
		public abstract void SetCollectAndroidID (bool p0);

		/// <summary>
		/// Callback cache for setCollectAndroidID. The signature (Z)V takes a single boolean.
		/// </summary>
		static global::System.Delegate cb_setCollectAndroidID_Z;
		/// <summary>
		/// Connector for setCollectAndroidID.
		/// </summary>
		static global::System.Delegate GetSetCollectAndroidID_ZHandler ()
		{
			// Action<IntPtr, IntPtr, bool> carries the flag as a plain bool.
			if (cb_setCollectAndroidID_Z == null)
				cb_setCollectAndroidID_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, bool>) n_SetCollectAndroidID_Z);
			return cb_setCollectAndroidID_Z;
		}

		/// <summary>
		/// Bridge for setCollectAndroidID. The flag needs no conversion.
		/// </summary>
		static void n_SetCollectAndroidID_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Only the receiver has to be resolved. The boolean is forwarded as it came in.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls the override with the flag.
			__this.SetCollectAndroidID (p0);
		}

		/// <java-name>
		/// setCollectIMEI
		/// </java-name>
		[global::Android.Runtime.Register ("setCollectIMEI", "(Z)V", "GetSetCollectIMEI_ZHandler")]
		public abstract void SetCollectIMEI (bool p0);

		/// <summary>
		/// Callback cache for setCollectIMEI, which takes one boolean.
		/// </summary>
		static global::System.Delegate cb_setCollectIMEI_Z;
		/// <summary>
		/// Connector for setCollectIMEI.
		/// </summary>
		static global::System.Delegate GetSetCollectIMEI_ZHandler ()
		{
			// Builds the boolean-argument Action delegate once.
			if (cb_setCollectIMEI_Z == null)
				cb_setCollectIMEI_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, bool>) n_SetCollectIMEI_Z);
			return cb_setCollectIMEI_Z;
		}

		/// <summary>
		/// Bridge for setCollectIMEI.
		/// </summary>
		static void n_SetCollectIMEI_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the flag unchanged.
			__this.SetCollectIMEI (p0);
		}

		/// <java-name>
		/// setCollectOaid
		/// </java-name>
		[global::Android.Runtime.Register ("setCollectOaid", "(Z)V", "GetSetCollectOaid_ZHandler")]
		public abstract void SetCollectOaid (bool p0);

		/// <summary>
		/// Callback cache for setCollectOaid, which takes one boolean.
		/// </summary>
		static global::System.Delegate cb_setCollectOaid_Z;
		/// <summary>
		/// Connector for setCollectOaid.
		/// </summary>
		static global::System.Delegate GetSetCollectOaid_ZHandler ()
		{
			// Creates the delegate the first time the connector runs.
			if (cb_setCollectOaid_Z == null)
				cb_setCollectOaid_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, bool>) n_SetCollectOaid_Z);
			return cb_setCollectOaid_Z;
		}

		/// <summary>
		/// Bridge for setCollectOaid.
		/// </summary>
		static void n_SetCollectOaid_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the flag.
			__this.SetCollectOaid (p0);
		}

		/// <java-name>
		/// setConsumeAFDeepLinks
		/// </java-name>
		[global::Android.Runtime.Register ("setConsumeAFDeepLinks", "(Z)V", "GetSetConsumeAFDeepLinks_ZHandler")]
		public abstract void SetConsumeAFDeepLinks (bool p0);

		/// <summary>
		/// Callback cache for setConsumeAFDeepLinks, which takes one boolean.
		/// </summary>
		static global::System.Delegate cb_setConsumeAFDeepLinks_Z;
		/// <summary>
		/// Connector for setConsumeAFDeepLinks.
		/// </summary>
		static global::System.Delegate GetSetConsumeAFDeepLinks_ZHandler ()
		{
			// Builds the Action delegate once.
			if (cb_setConsumeAFDeepLinks_Z == null)
				cb_setConsumeAFDeepLinks_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, bool>) n_SetConsumeAFDeepLinks_Z);
			return cb_setConsumeAFDeepLinks_Z;
		}

		/// <summary>
		/// Bridge for setConsumeAFDeepLinks.
		/// </summary>
		static void n_SetConsumeAFDeepLinks_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls the override with the flag.
			__this.SetConsumeAFDeepLinks (p0);
		}

		/// <java-name>
		/// setCurrencyCode
		/// </java-name>
		[global::Android.Runtime.Register ("setCurrencyCode", "(Ljava/lang/String;)V", "GetSetCurrencyCode_Ljava_lang_String_Handler")]
		public abstract void SetCurrencyCode (string p0);

		/// <summary>
		/// Callback cache for setCurrencyCode, which takes one String.
		/// </summary>
		static global::System.Delegate cb_setCurrencyCode_Ljava_lang_String_;
		/// <summary>
		/// Connector for setCurrencyCode.
		/// </summary>
		static global::System.Delegate GetSetCurrencyCode_Ljava_lang_String_Handler ()
		{
			// Creates the delegate on first use only.
			if (cb_setCurrencyCode_Ljava_lang_String_ == null)
				cb_setCurrencyCode_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetCurrencyCode_Ljava_lang_String_);
			return cb_setCurrencyCode_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for setCurrencyCode.
		/// </summary>
		static void n_SetCurrencyCode_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the String argument.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the code to the override.
			__this.SetCurrencyCode (p0);
		}

		/// <java-name>
		/// setCustomerIdAndTrack
		/// </java-name>
		[global::Android.Runtime.Register ("setCustomerIdAndTrack", "(Ljava/lang/String;Landroid/content/Context;)V", "GetSetCustomerIdAndTrack_Ljava_lang_String_Landroid_content_Context_Handler")]
		public abstract void SetCustomerIdAndTrack (string p0, global::Android.Content.Context p1);

		/// <summary>
		/// Callback cache for setCustomerIdAndTrack. Its signature takes a String first and then a
		/// Context, the reverse of most Context-first methods here.
		/// </summary>
		static global::System.Delegate cb_setCustomerIdAndTrack_Ljava_lang_String_Landroid_content_Context_;
		/// <summary>
		/// Connector for setCustomerIdAndTrack.
		/// </summary>
		static global::System.Delegate GetSetCustomerIdAndTrack_Ljava_lang_String_Landroid_content_Context_Handler ()
		{
			// Action with four IntPtr slots: environment, this, the String handle and the Context
			// handle.
			if (cb_setCustomerIdAndTrack_Ljava_lang_String_Landroid_content_Context_ == null)
				cb_setCustomerIdAndTrack_Ljava_lang_String_Landroid_content_Context_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCustomerIdAndTrack_Ljava_lang_String_Landroid_content_Context_);
			return cb_setCustomerIdAndTrack_Ljava_lang_String_Landroid_content_Context_;
		}

		/// <summary>
		/// Bridge for setCustomerIdAndTrack. native_p0 is the String and native_p1 is the Context,
		/// in signature order.
		/// </summary>
		static void n_SetCustomerIdAndTrack_Ljava_lang_String_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the first argument, a String.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the second argument, a Context.
			global::Android.Content.Context p1 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards both to the override in the same order.
			__this.SetCustomerIdAndTrack (p0, p1);
		}

		/// <java-name>
		/// setCustomerUserId
		/// </java-name>
		[global::Android.Runtime.Register ("setCustomerUserId", "(Ljava/lang/String;)V", "GetSetCustomerUserId_Ljava_lang_String_Handler")]
		public abstract void SetCustomerUserId (string p0);

		/// <summary>
		/// Callback cache for setCustomerUserId, which takes one String.
		/// </summary>
		static global::System.Delegate cb_setCustomerUserId_Ljava_lang_String_;
		/// <summary>
		/// Connector for setCustomerUserId.
		/// </summary>
		static global::System.Delegate GetSetCustomerUserId_Ljava_lang_String_Handler ()
		{
			// Creates the delegate on first use only.
			if (cb_setCustomerUserId_Ljava_lang_String_ == null)
				cb_setCustomerUserId_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetCustomerUserId_Ljava_lang_String_);
			return cb_setCustomerUserId_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for setCustomerUserId.
		/// </summary>
		static void n_SetCustomerUserId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the String argument.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls the override.
			__this.SetCustomerUserId (p0);
		}

		/// <java-name>
		/// setDebugLog
		/// </java-name>
		[global::Android.Runtime.Register ("setDebugLog", "(Z)V", "GetSetDebugLog_ZHandler")]
		public abstract void SetDebugLog (bool p0);

		/// <summary>
		/// Callback cache for setDebugLog, which takes one boolean.
		/// </summary>
		static global::System.Delegate cb_setDebugLog_Z;
		/// <summary>
		/// Connector for setDebugLog.
		/// </summary>
		static global::System.Delegate GetSetDebugLog_ZHandler ()
		{
			// Builds the boolean Action delegate once.
			if (cb_setDebugLog_Z == null)
				cb_setDebugLog_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, bool>) n_SetDebugLog_Z);
			return cb_setDebugLog_Z;
		}

		/// <summary>
		/// Bridge for setDebugLog.
		/// </summary>
		static void n_SetDebugLog_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the flag.
			__this.SetDebugLog (p0);
		}

		/// <java-name>
		/// setDeviceTrackingDisabled
		/// </java-name>
		[global::Android.Runtime.Register ("setDeviceTrackingDisabled", "(Z)V", "GetSetDeviceTrackingDisabled_ZHandler")]
		public abstract void SetDeviceTrackingDisabled (bool p0);

		/// <summary>
		/// Callback cache for setDeviceTrackingDisabled, which takes one boolean.
		/// </summary>
		static global::System.Delegate cb_setDeviceTrackingDisabled_Z;
		/// <summary>
		/// Connector for setDeviceTrackingDisabled.
		/// </summary>
		static global::System.Delegate GetSetDeviceTrackingDisabled_ZHandler ()
		{
			// Creates the delegate the first time only.
			if (cb_setDeviceTrackingDisabled_Z == null)
				cb_setDeviceTrackingDisabled_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, bool>) n_SetDeviceTrackingDisabled_Z);
			return cb_setDeviceTrackingDisabled_Z;
		}

		/// <summary>
		/// Bridge for setDeviceTrackingDisabled.
		/// </summary>
		static void n_SetDeviceTrackingDisabled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls the override with the flag.
			__this.SetDeviceTrackingDisabled (p0);
		}

		/// <java-name>
		/// setExtension
		/// </java-name>
		[global::Android.Runtime.Register ("setExtension", "(Ljava/lang/String;)V", "GetSetExtension_Ljava_lang_String_Handler")]
		public abstract void SetExtension (string p0);

		/// <summary>
		/// Callback cache for setExtension, which takes one String.
		/// </summary>
		static global::System.Delegate cb_setExtension_Ljava_lang_String_;
		/// <summary>
		/// Connector for setExtension.
		/// </summary>
		static global::System.Delegate GetSetExtension_Ljava_lang_String_Handler ()
		{
			// Builds the delegate once.
			if (cb_setExtension_Ljava_lang_String_ == null)
				cb_setExtension_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetExtension_Ljava_lang_String_);
			return cb_setExtension_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for setExtension.
		/// </summary>
		static void n_SetExtension_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the String argument.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards it to the override.
			__this.SetExtension (p0);
		}

		/// <java-name>
		/// setHost
		/// </java-name>
		[global::Android.Runtime.Register ("setHost", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSetHost_Ljava_lang_String_Ljava_lang_String_Handler")]
		public abstract void SetHost (string p0, string p1);

		/// <summary>
		/// Callback cache for setHost. The signature (Ljava/lang/String;Ljava/lang/String;)V takes
		/// two Strings, which is why the suffix repeats _Ljava_lang_String_.
		/// </summary>
		static global::System.Delegate cb_setHost_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Connector for setHost.
		/// </summary>
		static global::System.Delegate GetSetHost_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Action with four IntPtr slots, one for each String after the environment and this.
			if (cb_setHost_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setHost_Ljava_lang_String_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetHost_Ljava_lang_String_Ljava_lang_String_);
			return cb_setHost_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for setHost. Each String handle is converted on its own.
		/// </summary>
		static void n_SetHost_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the first String.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the second String. Swapping these two lines would not change the call, but
			// swapping p0 and p1 in the call below would.
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards both strings in signature order.
			__this.SetHost (p0, p1);
		}

		/// <java-name>
		/// setImeiData
		/// </java-name>
		[global::Android.Runtime.Register ("setImeiData", "(Ljava/lang/String;)V", "GetSetImeiData_Ljava_lang_String_Handler")]
		public abstract void SetImeiData (string p0);

		/// <summary>
		/// Callback cache for setImeiData, which takes one String.
		/// </summary>
		static global::System.Delegate cb_setImeiData_Ljava_lang_String_;
		/// <summary>
		/// Connector for setImeiData.
		/// </summary>
		static global::System.Delegate GetSetImeiData_Ljava_lang_String_Handler ()
		{
			// Creates the delegate on first use only.
			if (cb_setImeiData_Ljava_lang_String_ == null)
				cb_setImeiData_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetImeiData_Ljava_lang_String_);
			return cb_setImeiData_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for setImeiData.
		/// </summary>
		static void n_SetImeiData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the String argument.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls the override.
			__this.SetImeiData (p0);
		}

		/// <java-name>
		/// setIsUpdate
		/// </java-name>
		[global::Android.Runtime.Register ("setIsUpdate", "(Z)V", "GetSetIsUpdate_ZHandler")]
		public abstract void SetIsUpdate (bool p0);

		/// <summary>
		/// Callback cache for setIsUpdate, which takes one boolean.
		/// </summary>
		static global::System.Delegate cb_setIsUpdate_Z;
		/// <summary>
		/// Connector for setIsUpdate.
		/// </summary>
		static global::System.Delegate GetSetIsUpdate_ZHandler ()
		{
			// Builds the boolean Action delegate once.
			if (cb_setIsUpdate_Z == null)
				cb_setIsUpdate_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, bool>) n_SetIsUpdate_Z);
			return cb_setIsUpdate_Z;
		}

		/// <summary>
		/// Bridge for setIsUpdate.
		/// </summary>
		static void n_SetIsUpdate_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the flag.
			__this.SetIsUpdate (p0);
		}

		/// <java-name>
		/// setLogLevel
		/// </java-name>
		[global::Android.Runtime.Register ("setLogLevel", "(Lcom/appsflyer/AFLogger$LogLevel;)V", "GetSetLogLevel_Lcom_appsflyer_AFLogger_LogLevel_Handler")]
		public abstract void SetLogLevel (global::Com.Appsflyer.AFLogger.LogLevel p0);

		/// <summary>
		/// Callback cache for setLogLevel. The $ in Lcom/appsflyer/AFLogger$LogLevel; marks the
		/// nested Java class LogLevel inside AFLogger, which maps to AFLogger.LogLevel here.
		/// </summary>
		static global::System.Delegate cb_setLogLevel_Lcom_appsflyer_AFLogger_LogLevel_;
		/// <summary>
		/// Connector for setLogLevel.
		/// </summary>
		static global::System.Delegate GetSetLogLevel_Lcom_appsflyer_AFLogger_LogLevel_Handler ()
		{
			// The level arrives as an object handle, so the delegate uses IntPtr rather than a
			// number.
			if (cb_setLogLevel_Lcom_appsflyer_AFLogger_LogLevel_ == null)
				cb_setLogLevel_Lcom_appsflyer_AFLogger_LogLevel_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetLogLevel_Lcom_appsflyer_AFLogger_LogLevel_);
			return cb_setLogLevel_Lcom_appsflyer_AFLogger_LogLevel_;
		}

		/// <summary>
		/// Bridge for setLogLevel.
		/// </summary>
		static void n_SetLogLevel_Lcom_appsflyer_AFLogger_LogLevel_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the level handle as the managed AFLogger.LogLevel type. It is an object
			// reference, not an integer code.
			global::Com.Appsflyer.AFLogger.LogLevel p0 = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AFLogger.LogLevel> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls the override with the wrapped level.
			__this.SetLogLevel (p0);
		}

		/// <java-name>
		/// setMinTimeBetweenSessions
		/// </java-name>
		[global::Android.Runtime.Register ("setMinTimeBetweenSessions", "(I)V", "GetSetMinTimeBetweenSessions_IHandler")]
		public abstract void SetMinTimeBetweenSessions (int p0);

		/// <summary>
		/// Callback cache for setMinTimeBetweenSessions. The signature (I)V takes one JNI int.
		/// </summary>
		static global::System.Delegate cb_setMinTimeBetweenSessions_I;
		/// <summary>
		/// Connector for setMinTimeBetweenSessions.
		/// </summary>
		static global::System.Delegate GetSetMinTimeBetweenSessions_IHandler ()
		{
			// Action<IntPtr, IntPtr, int>: a JNI int is 32 bits, as a C# int is, so the value
			// passes straight through with the same range.
			if (cb_setMinTimeBetweenSessions_I == null)
				cb_setMinTimeBetweenSessions_I = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, int>) n_SetMinTimeBetweenSessions_I);
			return cb_setMinTimeBetweenSessions_I;
		}

		/// <summary>
		/// Bridge for setMinTimeBetweenSessions. The int needs no conversion, so the method does
		/// not check or clamp it. A value such as -1 reaches the override as -1.
		/// </summary>
		static void n_SetMinTimeBetweenSessions_I (IntPtr jnienv, IntPtr native__this, int p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the int unchanged.
			__this.SetMinTimeBetweenSessions (p0);
		}

		/// <java-name>
		/// setOaidData
		/// </java-name>
		[global::Android.Runtime.Register ("setOaidData", "(Ljava/lang/String;)V", "GetSetOaidData_Ljava_lang_String_Handler")]
		public abstract void SetOaidData (string p0);

		/// <summary>
		/// Callback cache for setOaidData, which takes one String.
		/// </summary>
		static global::System.Delegate cb_setOaidData_Ljava_lang_String_;
		/// <summary>
		/// Connector for setOaidData.
		/// </summary>
		static global::System.Delegate GetSetOaidData_Ljava_lang_String_Handler ()
		{
			// Creates the delegate on first use only.
			if (cb_setOaidData_Ljava_lang_String_ == null)
				cb_setOaidData_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetOaidData_Ljava_lang_String_);
			return cb_setOaidData_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for setOaidData.
		/// </summary>
		static void n_SetOaidData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the String argument.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls the override.
			__this.SetOaidData (p0);
		}

		/// <java-name>
		/// setOneLinkCustomDomain
		/// </java-name>
		[global::Android.Runtime.Register ("setOneLinkCustomDomain", "([Ljava/lang/String;)V", "GetSetOneLinkCustomDomain_arrayLjava_lang_String_Handler")]
		public abstract void SetOneLinkCustomDomain (params string[] p0);

		/// <summary>
		/// Callback cache for setOneLinkCustomDomain. The [ in ([Ljava/lang/String;)V marks a
		/// String array, shown as arrayLjava_lang_String in the name.
		/// </summary>
		static global::System.Delegate cb_setOneLinkCustomDomain_arrayLjava_lang_String_;
		/// <summary>
		/// Connector for setOneLinkCustomDomain.
		/// </summary>
		static global::System.Delegate GetSetOneLinkCustomDomain_arrayLjava_lang_String_Handler ()
		{
			// The whole array arrives as one object handle, so the delegate takes a single IntPtr
			// argument.
			if (cb_setOneLinkCustomDomain_arrayLjava_lang_String_ == null)
				cb_setOneLinkCustomDomain_arrayLjava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetOneLinkCustomDomain_arrayLjava_lang_String_);
			return cb_setOneLinkCustomDomain_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Bridge for setOneLinkCustomDomain. The managed member is declared with params, so C#
		/// callers can list domains one by one, but Java always sends one array.
		/// </summary>
		static void n_SetOneLinkCustomDomain_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// GetArray builds a managed string[] from the Java array handle. The cast is needed
			// because GetArray is typed to return a general Array.
			string[] p0 = (string[]) global::Android.Runtime.JNIEnv.GetArray (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (string));
			// Calls the override with the managed array. The override may change its elements.
			__this.SetOneLinkCustomDomain (p0);
			// After the call, CopyArray writes the managed elements back into the Java array, so
			// changes the override made become visible to the Java caller. For example, if Java
			// passes {"x", "y"} and the override sets p0[1] to "z", Java then sees {"x", "z"}. The
			// null check skips the write-back when no managed array was produced.
			if (p0 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p0, native_p0);
		}

		/// <java-name>
		/// setOutOfStore
		/// </java-name>
		[global::Android.Runtime.Register ("setOutOfStore", "(Ljava/lang/String;)V", "GetSetOutOfStore_Ljava_lang_String_Handler")]
		public abstract void SetOutOfStore (string p0);

		/// <summary>
		/// Callback cache for setOutOfStore, the String-taking counterpart of getOutOfStore.
		/// </summary>
		static global::System.Delegate cb_setOutOfStore_Ljava_lang_String_;
		/// <summary>
		/// Connector for setOutOfStore.
		/// </summary>
		static global::System.Delegate GetSetOutOfStore_Ljava_lang_String_Handler ()
		{
			// Builds the delegate once.
			if (cb_setOutOfStore_Ljava_lang_String_ == null)
				cb_setOutOfStore_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetOutOfStore_Ljava_lang_String_);
			return cb_setOutOfStore_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for setOutOfStore.
		/// </summary>
		static void n_SetOutOfStore_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the String argument.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards it to the override.
			__this.SetOutOfStore (p0);
		}

		/// <java-name>
		/// setPhoneNumber
		/// </java-name>
		[global::Android.Runtime.Register ("setPhoneNumber", "(Ljava/lang/String;)V", "GetSetPhoneNumber_Ljava_lang_String_Handler")]
		public abstract void SetPhoneNumber (string p0);

		/// <summary>
		/// Callback cache for setPhoneNumber, which takes one String.
		/// </summary>
		static global::System.Delegate cb_setPhoneNumber_Ljava_lang_String_;
		/// <summary>
		/// Connector for setPhoneNumber.
		/// </summary>
		static global::System.Delegate GetSetPhoneNumber_Ljava_lang_String_Handler ()
		{
			// Creates the delegate on first use only.
			if (cb_setPhoneNumber_Ljava_lang_String_ == null)
				cb_setPhoneNumber_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetPhoneNumber_Ljava_lang_String_);
			return cb_setPhoneNumber_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for setPhoneNumber.
		/// </summary>
		static void n_SetPhoneNumber_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the String argument.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls the override.
			__this.SetPhoneNumber (p0);
		}

		/// <java-name>
		/// setPluginDeepLinkData
		/// </java-name>
		[global::Android.Runtime.Register ("setPluginDeepLinkData", "(Landroid/content/Intent;)V", "GetSetPluginDeepLinkData_Landroid_content_Intent_Handler")]
		public abstract void SetPluginDeepLinkData (global::Android.Content.Intent p0);

		/// <summary>
		/// Callback cache for setPluginDeepLinkData, which takes an android.content.Intent.
		/// </summary>
		static global::System.Delegate cb_setPluginDeepLinkData_Landroid_content_Intent_;
		/// <summary>
		/// Connector for setPluginDeepLinkData.
		/// </summary>
		static global::System.Delegate GetSetPluginDeepLinkData_Landroid_content_Intent_Handler ()
		{
			// Builds the single-handle Action delegate once.
			if (cb_setPluginDeepLinkData_Landroid_content_Intent_ == null)
				cb_setPluginDeepLinkData_Landroid_content_Intent_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetPluginDeepLinkData_Landroid_content_Intent_);
			return cb_setPluginDeepLinkData_Landroid_content_Intent_;
		}

		/// <summary>
		/// Bridge for setPluginDeepLinkData.
		/// </summary>
		static void n_SetPluginDeepLinkData_Landroid_content_Intent_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the handle as Android.Content.Intent.
			global::Android.Content.Intent p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Intent> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the Intent to the override.
			__this.SetPluginDeepLinkData (p0);
		}

		/// <java-name>
		/// setPreinstallAttribution
		/// </java-name>
		[global::Android.Runtime.Register ("setPreinstallAttribution", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)V", "GetSetPreinstallAttribution_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
		public abstract void SetPreinstallAttribution (string p0, string p1, string p2);

		/// <summary>
		/// Callback cache for setPreinstallAttribution, whose signature takes three Strings.
		/// </summary>
		static global::System.Delegate cb_setPreinstallAttribution_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Connector for setPreinstallAttribution.
		/// </summary>
		static global::System.Delegate GetSetPreinstallAttribution_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Action with five IntPtr slots: environment, this and the three String handles.
			if (cb_setPreinstallAttribution_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_setPreinstallAttribution_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetPreinstallAttribution_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
			return cb_setPreinstallAttribution_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for setPreinstallAttribution. It converts all three strings, then makes a single
		/// call.
		/// </summary>
		static void n_SetPreinstallAttribution_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the first String.
			string p0 = global::Android.Runtime.JNIEnv.GetString (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the second String.
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the third String.
			string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the three strings in signature order. Positions matter, because all three
			// share one type and the compiler cannot catch a swap.
			__this.SetPreinstallAttribution (p0, p1, p2);
		}

		/// <java-name>
		/// setResolveDeepLinkURLs
		/// </java-name>
		[global::Android.Runtime.Register ("setResolveDeepLinkURLs", "([Ljava/lang/String;)V", "GetSetResolveDeepLinkURLs_arrayLjava_lang_String_Handler")]
		public abstract void SetResolveDeepLinkURLs (params string[] p0);

		/// <summary>
		/// Callback cache for setResolveDeepLinkURLs, which takes a String array.
		/// </summary>
		static global::System.Delegate cb_setResolveDeepLinkURLs_arrayLjava_lang_String_;
		/// <summary>
		/// Connector for setResolveDeepLinkURLs.
		/// </summary>
		static global::System.Delegate GetSetResolveDeepLinkURLs_arrayLjava_lang_String_Handler ()
		{
			// Creates the delegate on first use only.
			if (cb_setResolveDeepLinkURLs_arrayLjava_lang_String_ == null)
				cb_setResolveDeepLinkURLs_arrayLjava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetResolveDeepLinkURLs_arrayLjava_lang_String_);
			return cb_setResolveDeepLinkURLs_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Bridge for setResolveDeepLinkURLs. It uses the same array round trip as
		/// setOneLinkCustomDomain.
		/// </summary>
		static void n_SetResolveDeepLinkURLs_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Builds a managed string[] from the Java array.
			string[] p0 = (string[]) global::Android.Runtime.JNIEnv.GetArray (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (string));
			// Calls the override with the managed array.
			__this.SetResolveDeepLinkURLs (p0);
			// Writes any element changes back into the caller's Java array once the override
			// returns. The write-back is skipped when p0 is null.
			if (p0 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p0, native_p0);
		}

		/// <java-name>
		/// setUserEmails
		/// </java-name>
		[global::Android.Runtime.Register ("setUserEmails", "(Lcom/appsflyer/AppsFlyerProperties$EmailsCryptType;[Ljava/lang/String;)V", "GetSetUserEmails_Lcom_appsflyer_AppsFlyerProperties_EmailsCryptType_arrayLjava_lang_String_Handler")]
		public abstract void SetUserEmails (global::Com.Appsflyer.AppsFlyerProperties.EmailsCryptType p0, params string[] p1);

		/// <summary>
		/// Callback cache for the two-argument setUserEmails. The signature takes a nested
		/// AppsFlyerProperties$EmailsCryptType and then a String array.
		/// </summary>
		static global::System.Delegate cb_setUserEmails_Lcom_appsflyer_AppsFlyerProperties_EmailsCryptType_arrayLjava_lang_String_;
		/// <summary>
		/// Connector for that setUserEmails overload.
		/// </summary>
		static global::System.Delegate GetSetUserEmails_Lcom_appsflyer_AppsFlyerProperties_EmailsCryptType_arrayLjava_lang_String_Handler ()
		{
			// Action with four IntPtr slots. Both the crypt-type object and the array arrive as
			// handles.
			if (cb_setUserEmails_Lcom_appsflyer_AppsFlyerProperties_EmailsCryptType_arrayLjava_lang_String_ == null)
				cb_setUserEmails_Lcom_appsflyer_AppsFlyerProperties_EmailsCryptType_arrayLjava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetUserEmails_Lcom_appsflyer_AppsFlyerProperties_EmailsCryptType_arrayLjava_lang_String_);
			return cb_setUserEmails_Lcom_appsflyer_AppsFlyerProperties_EmailsCryptType_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Bridge for the two-argument setUserEmails.
		/// </summary>
		static void n_SetUserEmails_Lcom_appsflyer_AppsFlyerProperties_EmailsCryptType_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the crypt-type handle as AppsFlyerProperties.EmailsCryptType.
			global::Com.Appsflyer.AppsFlyerProperties.EmailsCryptType p0 = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties.EmailsCryptType> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Builds a managed string[] from the Java array in the second position.
			string[] p1 = (string[]) global::Android.Runtime.JNIEnv.GetArray (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (string));
			// Calls the override. params lets C# callers list the emails after the crypt type.
			__this.SetUserEmails (p0, p1);
			// Only the array is written back to Java. The crypt-type object is a reference, and
			// there is nothing to copy for it.
			if (p1 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p1, native_p1);
		}

		/// <java-name>
		/// setUserEmails
		/// </java-name>
		[global::Android.Runtime.Register ("setUserEmails", "([Ljava/lang/String;)V", "GetSetUserEmails_arrayLjava_lang_String_Handler")]
		public abstract void SetUserEmails (params string[] p0);

		/// <summary>
		/// Callback cache for the one-argument setUserEmails. A signature of its own means a cache
		/// field and connector of its own.
		/// </summary>
		static global::System.Delegate cb_setUserEmails_arrayLjava_lang_String_;
		/// <summary>
		/// Connector for the array-only setUserEmails.
		/// </summary>
		static global::System.Delegate GetSetUserEmails_arrayLjava_lang_String_Handler ()
		{
			// Builds the delegate once.
			if (cb_setUserEmails_arrayLjava_lang_String_ == null)
				cb_setUserEmails_arrayLjava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_SetUserEmails_arrayLjava_lang_String_);
			return cb_setUserEmails_arrayLjava_lang_String_;
		}

		/// <summary>
		/// Bridge for the array-only setUserEmails.
		/// </summary>
		static void n_SetUserEmails_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Builds the managed string[] from the Java array.
			string[] p0 = (string[]) global::Android.Runtime.JNIEnv.GetArray (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer, typeof (string));
			// Calls the override. Overload resolution picks the params string[] member, because p0
			// is not an EmailsCryptType.
			__this.SetUserEmails (p0);
			// Copies element changes back to the Java array when one was produced.
			if (p0 != null)
				global::Android.Runtime.JNIEnv.CopyArray (p0, native_p0);
		}

		/// <java-name>
		/// startTracking
		/// </java-name>
		[global::Android.Runtime.Register ("startTracking", "(Landroid/app/Application;)V", "GetStartTracking_Landroid_app_Application_Handler")]
		public abstract void StartTracking (global::Android.App.Application p0);

		/// <summary>
		/// Callback cache for the one-argument startTracking, which takes an
		/// android.app.Application.
		/// </summary>
		static global::System.Delegate cb_startTracking_Landroid_app_Application_;
		/// <summary>
		/// Connector for startTracking(Application).
		/// </summary>
		static global::System.Delegate GetStartTracking_Landroid_app_Application_Handler ()
		{
			// Creates the delegate on first use only.
			if (cb_startTracking_Landroid_app_Application_ == null)
				cb_startTracking_Landroid_app_Application_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr>) n_StartTracking_Landroid_app_Application_);
			return cb_startTracking_Landroid_app_Application_;
		}

		/// <summary>
		/// Bridge for startTracking(Application).
		/// </summary>
		static void n_StartTracking_Landroid_app_Application_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the handle as Android.App.Application.
			global::Android.App.Application p0 = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the call to the override.
			__this.StartTracking (p0);
		}

		/// <java-name>
		/// startTracking
		/// </java-name>
		[global::Android.Runtime.Register ("startTracking", "(Landroid/app/Application;Ljava/lang/String;)V", "GetStartTracking_Landroid_app_Application_Ljava_lang_String_Handler")]
		public abstract void StartTracking (global::Android.App.Application p0, string p1);

		/// <summary>
		/// Callback cache for startTracking with an Application and a String.
		/// </summary>
		static global::System.Delegate cb_startTracking_Landroid_app_Application_Ljava_lang_String_;
		/// <summary>
		/// Connector for the two-argument startTracking.
		/// </summary>
		static global::System.Delegate GetStartTracking_Landroid_app_Application_Ljava_lang_String_Handler ()
		{
			// Action with four IntPtr slots, matching
			// (Landroid/app/Application;Ljava/lang/String;)V.
			if (cb_startTracking_Landroid_app_Application_Ljava_lang_String_ == null)
				cb_startTracking_Landroid_app_Application_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_StartTracking_Landroid_app_Application_Ljava_lang_String_);
			return cb_startTracking_Landroid_app_Application_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for the two-argument startTracking.
		/// </summary>
		static void n_StartTracking_Landroid_app_Application_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Application argument.
			global::Android.App.Application p0 = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the String argument.
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards both arguments in signature order.
			__this.StartTracking (p0, p1);
		}

		/// <java-name>
		/// startTracking
		/// </java-name>
		[global::Android.Runtime.Register ("startTracking", "(Landroid/app/Application;Ljava/lang/String;Lcom/appsflyer/AppsFlyerTrackingRequestListener;)V", "GetStartTracking_Landroid_app_Application_Ljava_lang_String_Lcom_appsflyer_AppsFlyerTrackingRequestListener_Handler")]
		public abstract void StartTracking (global::Android.App.Application p0, string p1, global::Com.Appsflyer.IAppsFlyerTrackingRequestListener p2);

		/// <summary>
		/// Callback cache for the three-argument startTracking, which adds an
		/// AppsFlyerTrackingRequestListener.
		/// </summary>
		static global::System.Delegate cb_startTracking_Landroid_app_Application_Ljava_lang_String_Lcom_appsflyer_AppsFlyerTrackingRequestListener_;
		/// <summary>
		/// Connector for the three-argument startTracking.
		/// </summary>
		static global::System.Delegate GetStartTracking_Landroid_app_Application_Ljava_lang_String_Lcom_appsflyer_AppsFlyerTrackingRequestListener_Handler ()
		{
			// Action with five IntPtr slots: environment, this, Application, String and listener.
			if (cb_startTracking_Landroid_app_Application_Ljava_lang_String_Lcom_appsflyer_AppsFlyerTrackingRequestListener_ == null)
				cb_startTracking_Landroid_app_Application_Ljava_lang_String_Lcom_appsflyer_AppsFlyerTrackingRequestListener_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_StartTracking_Landroid_app_Application_Ljava_lang_String_Lcom_appsflyer_AppsFlyerTrackingRequestListener_);
			return cb_startTracking_Landroid_app_Application_Ljava_lang_String_Lcom_appsflyer_AppsFlyerTrackingRequestListener_;
		}

		/// <summary>
		/// Bridge for the three-argument startTracking.
		/// </summary>
		static void n_StartTracking_Landroid_app_Application_Ljava_lang_String_Lcom_appsflyer_AppsFlyerTrackingRequestListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Application argument.
			global::Android.App.Application p0 = global::Java.Lang.Object.GetObject<global::Android.App.Application> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the String argument.
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Presents the listener through IAppsFlyerTrackingRequestListener.
			global::Com.Appsflyer.IAppsFlyerTrackingRequestListener p2 = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IAppsFlyerTrackingRequestListener> (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards all three arguments.
			__this.StartTracking (p0, p1, p2);
		}

		/// <java-name>
		/// stopTracking
		/// </java-name>
		[global::Android.Runtime.Register ("stopTracking", "(ZLandroid/content/Context;)V", "GetStopTracking_ZLandroid_content_Context_Handler")]
		public abstract void StopTracking (bool p0, global::Android.Content.Context p1);

		/// <summary>
		/// Callback cache for stopTracking. Its signature (ZLandroid/content/Context;)V puts a
		/// boolean before a Context.
		/// </summary>
		static global::System.Delegate cb_stopTracking_ZLandroid_content_Context_;
		/// <summary>
		/// Connector for stopTracking.
		/// </summary>
		static global::System.Delegate GetStopTracking_ZLandroid_content_Context_Handler ()
		{
			// Action<IntPtr, IntPtr, bool, IntPtr> mixes a primitive and a handle in the exact
			// order of the JNI signature. Swapping them would bind the wrong values.
			if (cb_stopTracking_ZLandroid_content_Context_ == null)
				cb_stopTracking_ZLandroid_content_Context_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, bool, IntPtr>) n_StopTracking_ZLandroid_content_Context_);
			return cb_stopTracking_ZLandroid_content_Context_;
		}

		/// <summary>
		/// Bridge for stopTracking. p0 comes in as a plain bool, so only the Context needs
		/// converting.
		/// </summary>
		static void n_StopTracking_ZLandroid_content_Context_ (IntPtr jnienv, IntPtr native__this, bool p0, IntPtr native_p1)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Context argument.
			global::Android.Content.Context p1 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the flag and the Context.
			__this.StopTracking (p0, p1);
		}

		/// <java-name>
		/// trackAppLaunch
		/// </java-name>
		[global::Android.Runtime.Register ("trackAppLaunch", "(Landroid/content/Context;Ljava/lang/String;)V", "GetTrackAppLaunch_Landroid_content_Context_Ljava_lang_String_Handler")]
		public abstract void TrackAppLaunch (global::Android.Content.Context p0, string p1);

		/// <summary>
		/// Callback cache for trackAppLaunch, which takes a Context and a String.
		/// </summary>
		static global::System.Delegate cb_trackAppLaunch_Landroid_content_Context_Ljava_lang_String_;
		/// <summary>
		/// Connector for trackAppLaunch.
		/// </summary>
		static global::System.Delegate GetTrackAppLaunch_Landroid_content_Context_Ljava_lang_String_Handler ()
		{
			// Creates the delegate on first use only.
			if (cb_trackAppLaunch_Landroid_content_Context_Ljava_lang_String_ == null)
				cb_trackAppLaunch_Landroid_content_Context_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_TrackAppLaunch_Landroid_content_Context_Ljava_lang_String_);
			return cb_trackAppLaunch_Landroid_content_Context_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for trackAppLaunch.
		/// </summary>
		static void n_TrackAppLaunch_Landroid_content_Context_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Context argument.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the String argument.
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards both to the override.
			__this.TrackAppLaunch (p0, p1);
		}

		/// <java-name>
		/// trackEvent
		/// </java-name>
		[global::Android.Runtime.Register ("trackEvent", "(Landroid/content/Context;Ljava/lang/String;Ljava/util/Map;)V", "GetTrackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_Handler")]
		public abstract void TrackEvent (global::Android.Content.Context p0, string p1, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p2);

		/// <summary>
		/// Callback cache for the three-argument trackEvent: Context, String and java.util.Map.
		/// </summary>
		static global::System.Delegate cb_trackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Connector for the three-argument trackEvent.
		/// </summary>
		static global::System.Delegate GetTrackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			// Action with five IntPtr slots. The map is one of them.
			if (cb_trackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_trackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TrackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_);
			return cb_trackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Bridge for the three-argument trackEvent.
		/// </summary>
		static void n_TrackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Context argument.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the String argument.
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Presents the Map handle as IDictionary<string, Java.Lang.Object> through
			// JavaDictionary.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p2 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the three converted arguments.
			__this.TrackEvent (p0, p1, p2);
		}

		/// <java-name>
		/// trackEvent
		/// </java-name>
		[global::Android.Runtime.Register ("trackEvent", "(Landroid/content/Context;Ljava/lang/String;Ljava/util/Map;Lcom/appsflyer/AppsFlyerTrackingRequestListener;)V", "GetTrackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_Lcom_appsflyer_AppsFlyerTrackingRequestListener_Handler")]
		public abstract void TrackEvent (global::Android.Content.Context p0, string p1, global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p2, global::Com.Appsflyer.IAppsFlyerTrackingRequestListener p3);

		/// <summary>
		/// Callback cache for the four-argument trackEvent, which adds an
		/// AppsFlyerTrackingRequestListener.
		/// </summary>
		static global::System.Delegate cb_trackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_Lcom_appsflyer_AppsFlyerTrackingRequestListener_;
		/// <summary>
		/// Connector for the four-argument trackEvent.
		/// </summary>
		static global::System.Delegate GetTrackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_Lcom_appsflyer_AppsFlyerTrackingRequestListener_Handler ()
		{
			// Action with six IntPtr slots: environment, this and four argument handles.
			if (cb_trackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_Lcom_appsflyer_AppsFlyerTrackingRequestListener_ == null)
				cb_trackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_Lcom_appsflyer_AppsFlyerTrackingRequestListener_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_TrackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_Lcom_appsflyer_AppsFlyerTrackingRequestListener_);
			return cb_trackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_Lcom_appsflyer_AppsFlyerTrackingRequestListener_;
		}

		/// <summary>
		/// Bridge for the four-argument trackEvent. Arguments are converted in signature order.
		/// </summary>
		static void n_TrackEvent_Landroid_content_Context_Ljava_lang_String_Ljava_util_Map_Lcom_appsflyer_AppsFlyerTrackingRequestListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Context argument.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the String argument.
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Presents the Map as a dictionary.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object> p2 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Presents the listener through IAppsFlyerTrackingRequestListener.
			global::Com.Appsflyer.IAppsFlyerTrackingRequestListener p3 = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IAppsFlyerTrackingRequestListener> (native_p3, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards all four arguments.
			__this.TrackEvent (p0, p1, p2, p3);
		}

		/// <java-name>
		/// trackLocation
		/// </java-name>
		[global::Android.Runtime.Register ("trackLocation", "(Landroid/content/Context;DD)V", "GetTrackLocation_Landroid_content_Context_DDHandler")]
		public abstract void TrackLocation (global::Android.Content.Context p0, double p1, double p2);

		/// <summary>
		/// Callback cache for trackLocation. The DD at the end of (Landroid/content/Context;DD)V
		/// marks two JNI doubles, hence the _DD suffix.
		/// </summary>
		static global::System.Delegate cb_trackLocation_Landroid_content_Context_DD;
		/// <summary>
		/// Connector for trackLocation.
		/// </summary>
		static global::System.Delegate GetTrackLocation_Landroid_content_Context_DDHandler ()
		{
			// Action<IntPtr, IntPtr, IntPtr, double, double> carries the two doubles as plain
			// values after the Context handle.
			if (cb_trackLocation_Landroid_content_Context_DD == null)
				cb_trackLocation_Landroid_content_Context_DD = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr, double, double>) n_TrackLocation_Landroid_content_Context_DD);
			return cb_trackLocation_Landroid_content_Context_DD;
		}

		/// <summary>
		/// Bridge for trackLocation. The doubles are 64-bit on both sides and pass through
		/// unchanged.
		/// </summary>
		static void n_TrackLocation_Landroid_content_Context_DD (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, double p1, double p2)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Context argument. It is the only conversion needed here.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the Context and both doubles in order.
			__this.TrackLocation (p0, p1, p2);
		}

		/// <java-name>
		/// unregisterConversionListener
		/// </java-name>
		[global::Android.Runtime.Register ("unregisterConversionListener", "()V", "GetUnregisterConversionListenerHandler")]
		public abstract void UnregisterConversionListener ();

		/// <summary>
		/// Callback cache for unregisterConversionListener. Its signature ()V has neither arguments
		/// nor a result.
		/// </summary>
		static global::System.Delegate cb_unregisterConversionListener;
		/// <summary>
		/// Connector for unregisterConversionListener.
		/// </summary>
		static global::System.Delegate GetUnregisterConversionListenerHandler ()
		{
			// Action<IntPtr, IntPtr> carries only the environment and this.
			if (cb_unregisterConversionListener == null)
				cb_unregisterConversionListener = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr>) n_UnregisterConversionListener);
			return cb_unregisterConversionListener;
		}

		/// <summary>
		/// Bridge for unregisterConversionListener. It has nothing to convert beyond the receiver.
		/// </summary>
		static void n_UnregisterConversionListener (IntPtr jnienv, IntPtr native__this)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Calls the override.
			__this.UnregisterConversionListener ();
		}

		/// <java-name>
		/// updateServerUninstallToken
		/// </java-name>
		[global::Android.Runtime.Register ("updateServerUninstallToken", "(Landroid/content/Context;Ljava/lang/String;)V", "GetUpdateServerUninstallToken_Landroid_content_Context_Ljava_lang_String_Handler")]
		public abstract void UpdateServerUninstallToken (global::Android.Content.Context p0, string p1);

		/// <summary>
		/// Callback cache for updateServerUninstallToken, which takes a Context and a String.
		/// </summary>
		static global::System.Delegate cb_updateServerUninstallToken_Landroid_content_Context_Ljava_lang_String_;
		/// <summary>
		/// Connector for updateServerUninstallToken.
		/// </summary>
		static global::System.Delegate GetUpdateServerUninstallToken_Landroid_content_Context_Ljava_lang_String_Handler ()
		{
			// Creates the delegate on first use only.
			if (cb_updateServerUninstallToken_Landroid_content_Context_Ljava_lang_String_ == null)
				cb_updateServerUninstallToken_Landroid_content_Context_Ljava_lang_String_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_UpdateServerUninstallToken_Landroid_content_Context_Ljava_lang_String_);
			return cb_updateServerUninstallToken_Landroid_content_Context_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridge for updateServerUninstallToken.
		/// </summary>
		static void n_UpdateServerUninstallToken_Landroid_content_Context_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Context argument.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the String argument.
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards both to the override.
			__this.UpdateServerUninstallToken (p0, p1);
		}

		/// <java-name>
		/// validateAndTrackInAppPurchase
		/// </java-name>
		[global::Android.Runtime.Register ("validateAndTrackInAppPurchase", "(Landroid/content/Context;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;Ljava/util/Map;)V", "GetValidateAndTrackInAppPurchase_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler")]
		public abstract void ValidateAndTrackInAppPurchase (global::Android.Content.Context p0, string p1, string p2, string p3, string p4, string p5, global::System.Collections.Generic.IDictionary<string, string> p6);

		/// <summary>
		/// Callback cache for validateAndTrackInAppPurchase, which takes a Context, five Strings
		/// and a Map: seven arguments in all.
		/// </summary>
		static global::System.Delegate cb_validateAndTrackInAppPurchase_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		/// <summary>
		/// Connector for validateAndTrackInAppPurchase.
		/// </summary>
		static global::System.Delegate GetValidateAndTrackInAppPurchase_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_Handler ()
		{
			// The Action has nine IntPtr slots, the environment, this and the seven argument
			// handles, so the count must match the signature exactly.
			if (cb_validateAndTrackInAppPurchase_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ == null)
				cb_validateAndTrackInAppPurchase_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_ValidateAndTrackInAppPurchase_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_);
			return cb_validateAndTrackInAppPurchase_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_;
		}

		/// <summary>
		/// Bridge for validateAndTrackInAppPurchase. Its map carries string values, unlike the
		/// Java.Lang.Object values used by trackEvent and sendAdRevenue.
		/// </summary>
		static void n_ValidateAndTrackInAppPurchase_Landroid_content_Context_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2, IntPtr native_p3, IntPtr native_p4, IntPtr native_p5, IntPtr native_p6)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Wraps the Context argument.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the first of five String arguments.
			string p1 = global::Android.Runtime.JNIEnv.GetString (native_p1, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the second String.
			string p2 = global::Android.Runtime.JNIEnv.GetString (native_p2, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the third String.
			string p3 = global::Android.Runtime.JNIEnv.GetString (native_p3, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the fourth String.
			string p4 = global::Android.Runtime.JNIEnv.GetString (native_p4, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Converts the fifth String. All five share one type, so only their positions tell
			// them apart.
			string p5 = global::Android.Runtime.JNIEnv.GetString (native_p5, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Uses JavaDictionary<string, string> so that the override receives
			// IDictionary<string, string>, matching its declared parameter.
			global::System.Collections.Generic.IDictionary<string, string> p6 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p6, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the seven arguments in signature order.
			__this.ValidateAndTrackInAppPurchase (p0, p1, p2, p3, p4, p5, p6);
		}

		/// <java-name>
		/// waitForCustomerUserId
		/// </java-name>
		[global::Android.Runtime.Register ("waitForCustomerUserId", "(Z)V", "GetWaitForCustomerUserId_ZHandler")]
		public abstract void WaitForCustomerUserId (bool p0);

		/// <summary>
		/// Callback cache for waitForCustomerUserId, which takes one boolean.
		/// </summary>
		static global::System.Delegate cb_waitForCustomerUserId_Z;
		/// <summary>
		/// Connector for waitForCustomerUserId.
		/// </summary>
		static global::System.Delegate GetWaitForCustomerUserId_ZHandler ()
		{
			// Builds the boolean Action delegate once.
			if (cb_waitForCustomerUserId_Z == null)
				cb_waitForCustomerUserId_Z = global::Android.Runtime.JNINativeWrapper.CreateDelegate ((global::System.Action<IntPtr, IntPtr, bool>) n_WaitForCustomerUserId_Z);
			return cb_waitForCustomerUserId_Z;
		}

		/// <summary>
		/// Bridge for waitForCustomerUserId.
		/// </summary>
		static void n_WaitForCustomerUserId_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// Resolves the receiving peer.
			global::Com.Appsflyer.AppsFlyerLib __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerLib> (jnienv, native__this, global::Android.Runtime.JniHandleOwnership.DoNotTransfer);
			// Forwards the flag.
			__this.WaitForCustomerUserId (p0);
		}

		/// <summary>
		/// Hides the base class_ref with new, so code in this type gets the JNI class handle for
		/// com/appsflyer/AppsFlyerLib instead of the base class's one.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// The handle comes from the member table's class reference, so it is only looked
				// up through _members and is not stored separately here.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}
		/// <summary>
		/// Returns this type's member table, so base-class invocation helpers look up methods on
		/// com/appsflyer/AppsFlyerLib.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}
		/// <summary>
		/// The one table, shared by all instances, that ties the JNI class name to this managed
		/// type. Instance, class_ref and construction all go through it, and as a static field
		/// initializer it is set before first use.
		/// </summary>
		internal static readonly global::Java.Interop.JniPeerMembers _members = new global::Android.Runtime.XAPeerMembers ("com/appsflyer/AppsFlyerLib", typeof (AppsFlyerLib));
		/// <summary>
		/// Together with ThresholdType, tells the base Java.Lang.Object which Java class and
		/// managed type this binding level stands for.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}
		/// <summary>
		/// The managed type recorded in _members. It pairs with ThresholdClass.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}
		/// <summary>
		/// Wraps an existing Java object. transfer says whether the new wrapper takes over
		/// javaReference or leaves it with the caller, as with the TransferLocalRef and
		/// DoNotTransfer choices used throughout.
		/// </summary>
		protected AppsFlyerLib (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		/// <summary>
		/// Maps this constructor to the Java no-argument constructor ()V. The connector is empty
		/// because constructors are never called back from Java through this class.
		/// </summary>
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe AppsFlyerLib () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A non-zero Handle means a Java object is already attached to this instance.
			// Returning here keeps that object as the peer and creates no second one.
			if (Handle != IntPtr.Zero)
				return;

			try {
				JniObjectReference o;
				// Allocates the Java side for the runtime type from GetType(), so a subclass gets
				// an instance of its own Java counterpart. A null argument list matches the ()V
				// signature.
				o = _members.InstanceMethods.StartCreateInstance ("()V", GetType (), null);
				// Attaches the new local reference to this peer with TransferLocalRef, so the peer
				// takes it over. This must come before FinishCreateInstance, which runs the
				// constructor on the object this peer holds.
				SetHandle (o.Handle, JniHandleOwnership.TransferLocalRef);
				// Runs the ()V Java constructor on the object allocated above, which completes
				// construction on both sides.
				_members.InstanceMethods.FinishCreateInstance ("()V", this, null);
			} finally {
			}
		}

	}
}
