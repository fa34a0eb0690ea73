/*
 * Wraps a Java-side properties object so C# code can read and write its entries by string key, and
 * exposes the key names as string constants. Every wrapper member forwards its call through JNI
 * using the shared _members cache, looking the Java method up by a "name.signature" string. The
 * static n_ methods and their Get...Handler connectors run the other way: a Java call reaches a
 * managed subclass override through them. A caller normally obtains the object from Instance and
 * then calls the typed Get and Set overloads with one of the key constants. Each Java local
 * reference a wrapper creates is released in a finally block, so it is freed even when the Java
 * call throws.
 */
using System; 
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;

namespace Com.Appsflyer {
	// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']"
	[global::Android.Runtime.Register ("com/appsflyer/AppsFlyerProperties", DoNotGenerateAcw=true)]
	public class AppsFlyerProperties : global::Java.Lang.Object {

		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='ADDITIONAL_CUSTOM_DATA']"
		[Register ("ADDITIONAL_CUSTOM_DATA")]
		public const string AdditionalCustomData = (string) "additionalCustomData";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='AF_KEY']"
		[Register ("AF_KEY")]
		public const string AfKey = (string) "AppsFlyerKey";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='AF_WAITFOR_CUSTOMERID']"
		[Register ("AF_WAITFOR_CUSTOMERID")]
		public const string AfWaitforCustomerid = (string) "waitForCustomerId";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='APP_ID']"
		[Register ("APP_ID")]
		public const string AppId = (string) "appid";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='APP_USER_ID']"
		[Register ("APP_USER_ID")]
		public const string AppUserId = (string) "AppUserId";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='CHANNEL']"
		[Register ("CHANNEL")]
		public const string Channel = (string) "channel";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='COLLECT_ANDROID_ID']"
		[Register ("COLLECT_ANDROID_ID")]
		public const string CollectAndroidId = (string) "collectAndroidId";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='COLLECT_ANDROID_ID_FORCE_BY_USER']"
		[Register ("COLLECT_ANDROID_ID_FORCE_BY_USER")]
		public const string CollectAndroidIdForceByUser = (string) "collectAndroidIdForceByUser";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='COLLECT_FACEBOOK_ATTR_ID']"
		[Register ("COLLECT_FACEBOOK_ATTR_ID")]
		public const string CollectFacebookAttrId = (string) "collectFacebookAttrId";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='COLLECT_FINGER_PRINT']"
		[Register ("COLLECT_FINGER_PRINT")]
		public const string CollectFingerPrint = (string) "collectFingerPrint";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='COLLECT_IMEI']"
		[Register ("COLLECT_IMEI")]
		public const string CollectImei = (string) "collectIMEI";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='COLLECT_IMEI_FORCE_BY_USER']"
		[Register ("COLLECT_IMEI_FORCE_BY_USER")]
		public const string CollectImeiForceByUser = (string) "collectIMEIForceByUser";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='COLLECT_MAC']"
		[Register ("COLLECT_MAC")]
		public const string CollectMac = (string) "collectMAC";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='COLLECT_OAID']"
		[Register ("COLLECT_OAID")]
		public const string CollectOaid = (string) "collectOAID";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='CURRENCY_CODE']"
		[Register ("CURRENCY_CODE")]
		public const string CurrencyCode = (string) "currencyCode";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='DEVICE_TRACKING_DISABLED']"
		[Register ("DEVICE_TRACKING_DISABLED")]
		public const string DeviceTrackingDisabled = (string) "deviceTrackingDisabled";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='DISABLE_KEYSTORE']"
		[Register ("DISABLE_KEYSTORE")]
		public const string DisableKeystore = (string) "keyPropDisableAFKeystore";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='DISABLE_LOGS_COMPLETELY']"
		[Register ("DISABLE_LOGS_COMPLETELY")]
		public const string DisableLogsCompletely = (string) "disableLogs";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='DISABLE_OTHER_SDK']"
		[Register ("DISABLE_OTHER_SDK")]
		public const string DisableOtherSdk = (string) "disableOtherSdk";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='DPM']"
		[Register ("DPM")]
		public const string Dpm = (string) "disableProxy";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='EMAIL_CRYPT_TYPE']"
		[Register ("EMAIL_CRYPT_TYPE")]
		public const string EmailCryptType = (string) "userEmailsCryptType";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='ENABLE_GPS_FALLBACK']"
		[Register ("ENABLE_GPS_FALLBACK")]
		public const string EnableGpsFallback = (string) "enableGpsFallback";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='EXTENSION']"
		[Register ("EXTENSION")]
		public const string Extension = (string) "sdkExtension";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='IS_UPDATE']"
		[Register ("IS_UPDATE")]
		public const string IsUpdate = (string) "IS_UPDATE";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='LAUNCH_PROTECT_ENABLED']"
		[Register ("LAUNCH_PROTECT_ENABLED")]
		public const string LaunchProtectEnabled = (string) "launchProtectEnabled";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='NEW_REFERRER_SENT']"
		[Register ("NEW_REFERRER_SENT")]
		public const string NewReferrerSent = (string) "newGPReferrerSent";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='ONELINK_DOMAIN']"
		[Register ("ONELINK_DOMAIN")]
		public const string OnelinkDomain = (string) "onelinkDomain";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='ONELINK_ID']"
		[Register ("ONELINK_ID")]
		public const string OnelinkId = (string) "oneLinkSlug";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='ONELINK_SCHEME']"
		[Register ("ONELINK_SCHEME")]
		public const string OnelinkScheme = (string) "onelinkScheme";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='USER_EMAIL']"
		[Register ("USER_EMAIL")]
		public const string UserEmail = (string) "userEmail";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='USER_EMAILS']"
		[Register ("USER_EMAILS")]
		public const string UserEmails = (string) "userEmails";
		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/field[@name='USE_HTTP_FALLBACK']"
		[Register ("USE_HTTP_FALLBACK")]
		public const string UseHttpFallback = (string) "useHttpFallback";
		/// <summary>
		/// Gives the raw JNI handle of the Java class behind this type, read from _members. The
		/// `new` modifier hides the inherited member of the same name, so code in this type gets
		/// this class and not the base one. The handle belongs to _members, so callers must not
		/// delete it.
		/// </summary>
		internal static new IntPtr class_ref {
			get {
				// The peer reference is resolved and held by _members, so repeated reads return
				// the same handle without a new class lookup.
				return _members.JniPeerType.PeerReference.Handle;
			}
		}

		/// <summary>
		/// Hands the base runtime this type's member cache. Calls made through the inherited
		/// Java.Lang.Object machinery then resolve method IDs on this Java class rather than on
		/// java.lang.Object.
		/// </summary>
		public override global::Java.Interop.JniPeerMembers JniPeerMembers {
			get { return _members; }
		}

		/// <summary>
		/// ThresholdClass and ThresholdType tell the runtime which Java class and which managed
		/// type this wrapper binds. The InvokeVirtual calls compare them with the instance's real
		/// type to choose between virtual and non-virtual dispatch. That choice lets a managed
		/// override call its base member and reach the Java implementation without being re-entered
		/// through Java virtual dispatch.
		/// </summary>
		protected override IntPtr ThresholdClass {
			get { return _members.JniPeerType.PeerReference.Handle; }
		}

		/// <summary>
		/// Must stay the managed type that was registered with _members. If it reported another
		/// type, the dispatch choice described above would be made against the wrong class.
		/// </summary>
		protected override global::System.Type ThresholdType {
			get { return _members.ManagedPeerType; }
		}

		/// <summary>
		/// Wraps a Java reference that already exists. `transfer` states whether this wrapper takes
		/// over the incoming local reference or leaves it to the caller. The type has no public
		/// constructor, so a caller obtains an instance from Instance or from the runtime wrapping
		/// a handle it receives.
		/// </summary>
		protected AppsFlyerProperties (IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer) {}

		/// <summary>
		/// Caches the delegate that routes Java's isFirstLaunchCalled into a managed override. It
		/// stays null until the connector first runs. Every cb_ field in this type follows the same
		/// pattern, one field per Java method and signature.
		/// </summary>
		static Delegate cb_isFirstLaunchCalled;
		/// <summary>
		/// Runs when Java calls isFirstLaunchCalled on an object whose managed class overrides
		/// FirstLaunchCalled. It finds the managed peer for native__this with DoNotTransfer because
		/// the JNI caller still owns that reference, then reads the virtual property so the
		/// override is the code that answers.
		/// </summary>
		static bool n_IsFirstLaunchCalled (IntPtr jnienv, IntPtr native__this)
		{
			// GetObject either returns the wrapper already registered for this handle or creates
			// one around it. It does not delete the handle in either case.
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.FirstLaunchCalled;
		}

		/// <summary>
		/// Named as the third argument of the getter's Register attribute. The runtime calls it
		/// while registering native methods for a managed subclass and binds the returned delegate
		/// to the Java method.
		/// </summary>
		static Delegate GetIsFirstLaunchCalledHandler ()
		{
			// The delegate is created only on the first request. Later requests return the cached
			// instance, so each Java method is backed by a single wrapper delegate.
			if (cb_isFirstLaunchCalled == null)
				cb_isFirstLaunchCalled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsFirstLaunchCalled);
			// JNINativeWrapper.CreateDelegate wraps n_IsFirstLaunchCalled so that a managed
			// exception is handled at the JNI boundary instead of unwinding through native frames.
			return cb_isFirstLaunchCalled;
		}

		/// <summary>
		/// A separate cache is kept for the boolean setter, because its JNI signature "(Z)V"
		/// differs from that of the parameterless setFirstLaunchCalled further down.
		/// </summary>
		static Delegate cb_setFirstLaunchCalled_Z;
		/// <summary>
		/// Reverse path for the setter. The JNI boolean p0 arrives already converted, and assigning
		/// it invokes the overriding property setter on the managed peer.
		/// </summary>
		static void n_SetFirstLaunchCalled_Z (IntPtr jnienv, IntPtr native__this, bool p0)
		{
			// The peer lookup uses DoNotTransfer here as well, so the JNI caller keeps ownership
			// of native__this.
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			__this.FirstLaunchCalled = p0;
		}

		/// <summary>
		/// Connector named by the setter's Register attribute. It builds an Action, not a Func,
		/// because the Java method returns void.
		/// </summary>
		static Delegate GetSetFirstLaunchCalled_ZHandler ()
		{
			// Uses the same lazy single-creation rule as the getter's connector.
			if (cb_setFirstLaunchCalled_Z == null)
				cb_setFirstLaunchCalled_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, bool>) n_SetFirstLaunchCalled_Z);
			// Returns the cached delegate on every call after the first.
			return cb_setFirstLaunchCalled_Z;
		}

		/// <summary>
		/// A protected property whose getter and setter map to two different Java methods,
		/// isFirstLaunchCalled "()Z" and setFirstLaunchCalled "(Z)V". Subclasses may override
		/// either accessor. Code outside the type hierarchy cannot reach it.
		/// </summary>
		protected virtual unsafe bool FirstLaunchCalled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='isFirstLaunchCalled' and count(parameter)=0]"
			[Register ("isFirstLaunchCalled", "()Z", "GetIsFirstLaunchCalledHandler")]
			get {
				// Passes null for the arguments because the Java method takes none. The boolean
				// result is returned directly, with no reference to free.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isFirstLaunchCalled.()Z", this, null);
			}
			// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='setFirstLaunchCalled' and count(parameter)=1 and parameter[1][@type='boolean']]"
			[Register ("setFirstLaunchCalled", "(Z)V", "GetSetFirstLaunchCalled_ZHandler")]
			set {
				// Reserves one argument slot on the stack. The buffer exists only for this call
				// and needs no cleanup. A boolean is a primitive, so no Java reference is created
				// for it.
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				// Wraps the C# bool as a JNI jboolean in slot 0, the only parameter of the Java
				// method.
				__args [0] = new JniArgumentValue (value);
				// The "setFirstLaunchCalled.(Z)V" key must match the Java name and signature
				// exactly. Otherwise the method ID lookup fails when this line runs.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setFirstLaunchCalled.(Z)V", this, __args);
			}
		}

		/// <summary>
		/// Static accessor for the shared Java instance. Its Register connector is an empty string
		/// because a static method cannot be overridden, so it has no callback pair.
		/// </summary>
		public static unsafe global::Com.Appsflyer.AppsFlyerProperties Instance {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='getInstance' and count(parameter)=0]"
			[Register ("getInstance", "()Lcom/appsflyer/AppsFlyerProperties;", "")]
			get {
				// Calls getInstance without a receiver. TransferLocalRef lets GetObject take over
				// the returned local reference and release it. If Java returns null, the property
				// returns null, so a caller should check before use.
				return global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (_members.StaticMethods.InvokeObjectMethod ("getInstance.()Lcom/appsflyer/AppsFlyerProperties;", null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		/// <summary>
		/// Caches the reverse-call delegate for isEnableLog. It is used only when a managed
		/// subclass overrides IsEnableLog.
		/// </summary>
		static Delegate cb_isEnableLog;
		/// <summary>
		/// Looks up the managed peer without taking ownership and returns the result of its
		/// possibly overridden IsEnableLog.
		/// </summary>
		static bool n_IsEnableLog (IntPtr jnienv, IntPtr native__this)
		{
			// DoNotTransfer leaves native__this with the JNI caller, which owns it for the length
			// of the native call.
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsEnableLog;
		}

		/// <summary>
		/// Connector referenced by IsEnableLog's Register attribute. It wraps the callback as a
		/// Func that returns the boolean to Java.
		/// </summary>
		static Delegate GetIsEnableLogHandler ()
		{
			// Creates the delegate on the first request only and reuses it after that.
			if (cb_isEnableLog == null)
				cb_isEnableLog = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsEnableLog);
			// Returns the cached delegate to the runtime's native registration.
			return cb_isEnableLog;
		}

		/// <summary>
		/// A read-only public property with no setter, so neither Java nor C# can assign it through
		/// this wrapper.
		/// </summary>
		public virtual unsafe bool IsEnableLog {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='isEnableLog' and count(parameter)=0]"
			[Register ("isEnableLog", "()Z", "GetIsEnableLogHandler")]
			get {
				// Asks the Java object for the value on every read. No managed copy is kept, so
				// each read reflects the Java state at that moment.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isEnableLog.()Z", this, null);
			}
		}

		/// <summary>
		/// Caches the callback delegate for isLogsDisabledCompletely.
		/// </summary>
		static Delegate cb_isLogsDisabledCompletely;
		/// <summary>
		/// Runs when Java calls an overridden isLogsDisabledCompletely and forwards to the managed
		/// property.
		/// </summary>
		static bool n_IsLogsDisabledCompletely (IntPtr jnienv, IntPtr native__this)
		{
			// The peer lookup leaves the incoming reference owned by the JNI caller.
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsLogsDisabledCompletely;
		}

		/// <summary>
		/// Connector named in IsLogsDisabledCompletely's Register attribute.
		/// </summary>
		static Delegate GetIsLogsDisabledCompletelyHandler ()
		{
			// The delegate is created once and cached.
			if (cb_isLogsDisabledCompletely == null)
				cb_isLogsDisabledCompletely = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsLogsDisabledCompletely);
			// Returns the cached delegate.
			return cb_isLogsDisabledCompletely;
		}

		/// <summary>
		/// A read-only view of the Java isLogsDisabledCompletely() result. Any change to that state
		/// must go through the Java side, for example Set with a key.
		/// </summary>
		public virtual unsafe bool IsLogsDisabledCompletely {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='isLogsDisabledCompletely' and count(parameter)=0]"
			[Register ("isLogsDisabledCompletely", "()Z", "GetIsLogsDisabledCompletelyHandler")]
			get {
				// Every read is a fresh JNI call on this instance. It takes no arguments, and its
				// result is a primitive that needs no release.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isLogsDisabledCompletely.()Z", this, null);
			}
		}

		/// <summary>
		/// Caches the callback delegate for isOnReceiveCalled.
		/// </summary>
		static Delegate cb_isOnReceiveCalled;
		/// <summary>
		/// Routes a Java isOnReceiveCalled call to the managed override of the protected
		/// IsOnReceiveCalled property.
		/// </summary>
		static bool n_IsOnReceiveCalled (IntPtr jnienv, IntPtr native__this)
		{
			// The lookup does not take ownership of native__this.
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsOnReceiveCalled;
		}

		/// <summary>
		/// Connector for IsOnReceiveCalled. It is needed even though the property is protected,
		/// because Java code can still call the method on a managed subclass instance.
		/// </summary>
		static Delegate GetIsOnReceiveCalledHandler ()
		{
			// Uses lazy single creation.
			if (cb_isOnReceiveCalled == null)
				cb_isOnReceiveCalled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsOnReceiveCalled);
			// Returns the cached delegate.
			return cb_isOnReceiveCalled;
		}

		/// <summary>
		/// A protected read-only property. It pairs with the parameterless SetOnReceiveCalled
		/// method, not with a setter.
		/// </summary>
		protected virtual unsafe bool IsOnReceiveCalled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='isOnReceiveCalled' and count(parameter)=0]"
			[Register ("isOnReceiveCalled", "()Z", "GetIsOnReceiveCalledHandler")]
			get {
				// Reads the Java value on each access. No arguments are passed.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isOnReceiveCalled.()Z", this, null);
			}
		}

		/// <summary>
		/// Caches the callback delegate for isOtherSdkStringDisabled.
		/// </summary>
		static Delegate cb_isOtherSdkStringDisabled;
		/// <summary>
		/// Routes Java's isOtherSdkStringDisabled into a managed override of the property.
		/// </summary>
		static bool n_IsOtherSdkStringDisabled (IntPtr jnienv, IntPtr native__this)
		{
			// Uses the same borrowed-reference peer lookup as the other callbacks.
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			return __this.IsOtherSdkStringDisabled;
		}

		/// <summary>
		/// Connector named by the property's Register attribute.
		/// </summary>
		static Delegate GetIsOtherSdkStringDisabledHandler ()
		{
			// Creates the delegate on the first call only.
			if (cb_isOtherSdkStringDisabled == null)
				cb_isOtherSdkStringDisabled = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, bool>) n_IsOtherSdkStringDisabled);
			// Returns the cached delegate.
			return cb_isOtherSdkStringDisabled;
		}

		/// <summary>
		/// A read-only property that reads the Java value on each access.
		/// </summary>
		public virtual unsafe bool IsOtherSdkStringDisabled {
			// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='isOtherSdkStringDisabled' and count(parameter)=0]"
			[Register ("isOtherSdkStringDisabled", "()Z", "GetIsOtherSdkStringDisabledHandler")]
			get {
				// Makes a parameterless boolean call on this instance.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("isOtherSdkStringDisabled.()Z", this, null);
			}
		}

		/// <summary>
		/// Caches the callback delegate for getBoolean(String, boolean).
		/// </summary>
		static Delegate cb_getBoolean_Ljava_lang_String_Z;
		/// <summary>
		/// Runs when Java calls getBoolean on a managed subclass that overrides GetBoolean. The key
		/// arrives as a Java string handle and the second argument arrives as a JNI boolean.
		/// </summary>
		static bool n_GetBoolean_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the Java string into a managed string. DoNotTransfer leaves the argument
			// reference to JNI, which frees it when this native method returns.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Calls the virtual GetBoolean, so the subclass override runs and not the JNI
			// forwarding body below.
			bool __ret = __this.GetBoolean (p0, p1);
			return __ret;
		}

		/// <summary>
		/// Connector named by GetBoolean's Register attribute. It builds a Func with four inputs
		/// and a bool result to match the JNI signature.
		/// </summary>
		static Delegate GetGetBoolean_Ljava_lang_String_ZHandler ()
		{
			// Creates the delegate lazily and reuses it on later calls.
			if (cb_getBoolean_Ljava_lang_String_Z == null)
				cb_getBoolean_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, bool, bool>) n_GetBoolean_Ljava_lang_String_Z);
			// Returns the cached delegate.
			return cb_getBoolean_Ljava_lang_String_Z;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='getBoolean' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("getBoolean", "(Ljava/lang/String;Z)Z", "GetGetBoolean_Ljava_lang_String_ZHandler")]
		public virtual unsafe bool GetBoolean (string p0, bool p1)
		{
			// Creates a Java string for the key as a new local reference. It is created before the
			// try, so the finally block only ever sees a reference that exists. A key such as
			// AppsFlyerProperties.AfKey becomes a Java "AppsFlyerKey" string here.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// Two stack slots: the key handle and the boolean. The slot order must match
				// "(Ljava/lang/String;Z)Z".
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// p1 is passed by value as the second Java argument. What the Java method does
				// with it is up to that method.
				__args [1] = new JniArgumentValue (p1);
				// The boolean result comes back directly. Whatever the call does, the finally
				// block runs next.
				return _members.InstanceMethods.InvokeVirtualBooleanMethod ("getBoolean.(Ljava/lang/String;Z)Z", this, __args);
			} finally {
				// Frees the key's local reference. Without this, each call would hold a local
				// reference until the thread returns to Java, and a loop on a thread that never
				// returns could fill the local reference table.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Caches the callback delegate for getInt(String, int).
		/// </summary>
		static Delegate cb_getInt_Ljava_lang_String_I;
		/// <summary>
		/// Routes a Java getInt call to a managed GetInt override, converting the key and passing
		/// the int through unchanged.
		/// </summary>
		static int n_GetInt_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string is copied without releasing the JNI-owned argument reference.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// Virtual dispatch picks the subclass override.
			int __ret = __this.GetInt (p0, p1);
			return __ret;
		}

		/// <summary>
		/// Connector named by GetInt's Register attribute.
		/// </summary>
		static Delegate GetGetInt_Ljava_lang_String_IHandler ()
		{
			// Uses lazy single creation of the delegate.
			if (cb_getInt_Ljava_lang_String_I == null)
				cb_getInt_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, int, int>) n_GetInt_Ljava_lang_String_I);
			// Returns the cached delegate.
			return cb_getInt_Ljava_lang_String_I;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='getInt' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("getInt", "(Ljava/lang/String;I)I", "GetGetInt_Ljava_lang_String_IHandler")]
		public virtual unsafe int GetInt (string p0, int p1)
		{
			// The key becomes a new local reference that the finally block releases.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The two slots follow the order of "(Ljava/lang/String;I)I".
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// The int p1 goes to Java as its second argument, unchanged.
				__args [1] = new JniArgumentValue (p1);
				// The Java int comes back as a 32-bit C# int, with no conversion or range change.
				return _members.InstanceMethods.InvokeVirtualInt32Method ("getInt.(Ljava/lang/String;I)I", this, __args);
			} finally {
				// Releases the key reference on both the normal path and the exception path.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Caches the callback delegate for getLong(String, long).
		/// </summary>
		static Delegate cb_getLong_Ljava_lang_String_J;
		/// <summary>
		/// Routes Java getLong into a managed GetLong override. The 64-bit p1 arrives as a C# long.
		/// </summary>
		static long n_GetLong_Ljava_lang_String_J (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1)
		{
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Converts the key without taking ownership of the Java argument.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The override's result is returned to Java as a jlong.
			long __ret = __this.GetLong (p0, p1);
			return __ret;
		}

		/// <summary>
		/// Connector named by GetLong's Register attribute.
		/// </summary>
		static Delegate GetGetLong_Ljava_lang_String_JHandler ()
		{
			// Creates the delegate only once.
			if (cb_getLong_Ljava_lang_String_J == null)
				cb_getLong_Ljava_lang_String_J = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, long, long>) n_GetLong_Ljava_lang_String_J);
			// Returns the cached delegate.
			return cb_getLong_Ljava_lang_String_J;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='getLong' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long']]"
		[Register ("getLong", "(Ljava/lang/String;J)J", "GetGetLong_Ljava_lang_String_JHandler")]
		public virtual unsafe long GetLong (string p0, long p1)
		{
			// The key's local reference is created before the try so that the finally block always
			// has something to free.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				// The slot layout follows "(Ljava/lang/String;J)J", key first and then the long.
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (p1);
				// A 64-bit call. Passing an int where the signature expects J would not match,
				// which is why the long overload stays separate from GetInt.
				return _members.InstanceMethods.InvokeVirtualInt64Method ("getLong.(Ljava/lang/String;J)J", this, __args);
			} finally {
				// Frees the key reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Caches the callback delegate for getObject(String).
		/// </summary>
		static Delegate cb_getObject_Ljava_lang_String_;
		/// <summary>
		/// Routes Java getObject into a managed GetObject override and returns its result to Java
		/// as a JNI handle.
		/// </summary>
		static IntPtr n_GetObject_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The override may return any Java.Lang.Object wrapper, including null.
			global::Java.Lang.Object __ret = __this.GetObject (p0);
			// ToLocalJniHandle makes a new local reference for Java to receive as the return
			// value. A null result becomes a zero handle, which Java sees as null.
			return JNIEnv.ToLocalJniHandle (__ret);
		}

		/// <summary>
		/// Connector named by GetObject's Register attribute.
		/// </summary>
		static Delegate GetGetObject_Ljava_lang_String_Handler ()
		{
			// Creates the delegate lazily.
			if (cb_getObject_Ljava_lang_String_ == null)
				cb_getObject_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetObject_Ljava_lang_String_);
			// Returns the cached delegate.
			return cb_getObject_Ljava_lang_String_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='getObject' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getObject", "(Ljava/lang/String;)Ljava/lang/Object;", "GetGetObject_Ljava_lang_String_Handler")]
		public virtual unsafe global::Java.Lang.Object GetObject (string p0)
		{
			// The key goes to Java as a new local reference, freed in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// Returns the Java result as a JniObjectReference that still owns a local
				// reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getObject.(Ljava/lang/String;)Ljava/lang/Object;", this, __args);
				// TransferLocalRef hands that reference to the wrapper lookup, which releases it.
				// The caller receives a plain Java.Lang.Object that it may need to cast. A zero
				// handle yields null.
				return global::Java.Lang.Object.GetObject<global::Java.Lang.Object> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// Frees only the key reference. The result reference has already been released by
				// GetObject.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Caches the callback delegate for getReferrer(Context).
		/// </summary>
		static Delegate cb_getReferrer_Landroid_content_Context_;
		/// <summary>
		/// Routes Java getReferrer into a managed GetReferrer override. The context and the
		/// returned string cross JNI as handles.
		/// </summary>
		static IntPtr n_GetReferrer_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the incoming context handle without owning it. An existing managed wrapper for
			// that Java object is reused.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			string __ret = __this.GetReferrer (p0);
			// Turns the managed result into a new Java string reference, which is what Java
			// receives as the return value.
			return JNIEnv.NewString (__ret);
		}

		/// <summary>
		/// Connector named by GetReferrer's Register attribute.
		/// </summary>
		static Delegate GetGetReferrer_Landroid_content_Context_Handler ()
		{
			// Creates the delegate once.
			if (cb_getReferrer_Landroid_content_Context_ == null)
				cb_getReferrer_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetReferrer_Landroid_content_Context_);
			// Returns the cached delegate.
			return cb_getReferrer_Landroid_content_Context_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='getReferrer' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("getReferrer", "(Landroid/content/Context;)Ljava/lang/String;", "GetGetReferrer_Landroid_content_Context_Handler")]
		public virtual unsafe string GetReferrer (global::Android.Content.Context p0)
		{
			// One stack slot for the context argument.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// Borrows the context's existing handle instead of creating a reference, so nothing
			// needs to be deleted afterwards. A null context is sent as a zero handle, which Java
			// receives as null.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			// Unlike the string-key methods, no new reference is created here. The finally block
			// only keeps p0 alive.
			try {
				string __rsval;
				// GetString with TransferLocalRef copies the returned Java string and then deletes
				// its local reference. A null Java result gives a null C# string.
				__rsval = JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getReferrer.(Landroid/content/Context;)Ljava/lang/String;", this, __args).Handle, JniHandleOwnership.TransferLocalRef);
				return __rsval;
			} finally {
				// Keeps p0 reachable until the Java call has finished. Otherwise the collector
				// could reclaim the wrapper and release the borrowed handle while Java is still
				// using it.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Caches the callback delegate for getString(String).
		/// </summary>
		static Delegate cb_getString_Ljava_lang_String_;
		/// <summary>
		/// Routes Java getString into a managed GetString override and sends the managed result
		/// back as a new Java string.
		/// </summary>
		static IntPtr n_GetString_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Borrows the key argument and copies it into a managed string.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			string __ret = __this.GetString (p0);
			// The new string reference becomes the native method's return value, so it is not
			// deleted here.
			return JNIEnv.NewString (__ret);
		}

		/// <summary>
		/// Connector named by GetString's Register attribute.
		/// </summary>
		static Delegate GetGetString_Ljava_lang_String_Handler ()
		{
			// Creates the delegate lazily.
			if (cb_getString_Ljava_lang_String_ == null)
				cb_getString_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_GetString_Ljava_lang_String_);
			// Returns the cached delegate.
			return cb_getString_Ljava_lang_String_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='getString' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("getString", "(Ljava/lang/String;)Ljava/lang/String;", "GetGetString_Ljava_lang_String_Handler")]
		public virtual unsafe string GetString (string p0)
		{
			// The key's local reference is freed in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// The Java string result arrives as an owned local reference.
				var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod ("getString.(Ljava/lang/String;)Ljava/lang/String;", this, __args);
				// GetString with TransferLocalRef copies the result and deletes that reference. If
				// Java returns null, the method returns null.
				return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			} finally {
				// The key is freed last, after the result has already been converted.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Caches the callback delegate for loadProperties(Context).
		/// </summary>
		static Delegate cb_loadProperties_Landroid_content_Context_;
		/// <summary>
		/// Routes Java loadProperties into a managed LoadProperties override.
		/// </summary>
		static void n_LoadProperties_Landroid_content_Context_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Wraps the borrowed context handle for the override without taking ownership.
			global::Android.Content.Context p0 = global::Java.Lang.Object.GetObject<global::Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.LoadProperties (p0);
		}

		/// <summary>
		/// Connector named by LoadProperties' Register attribute.
		/// </summary>
		static Delegate GetLoadProperties_Landroid_content_Context_Handler ()
		{
			// Creates the delegate on the first request only.
			if (cb_loadProperties_Landroid_content_Context_ == null)
				cb_loadProperties_Landroid_content_Context_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_LoadProperties_Landroid_content_Context_);
			// Returns the cached delegate.
			return cb_loadProperties_Landroid_content_Context_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='loadProperties' and count(parameter)=1 and parameter[1][@type='android.content.Context']]"
		[Register ("loadProperties", "(Landroid/content/Context;)V", "GetLoadProperties_Landroid_content_Context_Handler")]
		public virtual unsafe void LoadProperties (global::Android.Content.Context p0)
		{
			// One stack slot holds the context.
			JniArgumentValue* __args = stackalloc JniArgumentValue [1];
			// As in GetReferrer, the context's own handle is borrowed and null becomes a zero
			// handle.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			try {
				// A void Java call, so nothing is returned and no result reference needs freeing.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("loadProperties.(Landroid/content/Context;)V", this, __args);
			} finally {
				// Keeps the context wrapper alive for the whole Java call, because only its
				// borrowed handle was passed.
				global::System.GC.KeepAlive (p0);
			}
		}

		/// <summary>
		/// Caches the callback delegate for remove(String).
		/// </summary>
		static Delegate cb_remove_Ljava_lang_String_;
		/// <summary>
		/// Routes Java remove into a managed Remove override.
		/// </summary>
		static void n_Remove_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The key is copied from the borrowed Java string.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.Remove (p0);
		}

		/// <summary>
		/// Connector named by Remove's Register attribute.
		/// </summary>
		static Delegate GetRemove_Ljava_lang_String_Handler ()
		{
			// Creates the delegate once.
			if (cb_remove_Ljava_lang_String_ == null)
				cb_remove_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_Remove_Ljava_lang_String_);
			// Returns the cached delegate.
			return cb_remove_Ljava_lang_String_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='remove' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("remove", "(Ljava/lang/String;)V", "GetRemove_Ljava_lang_String_Handler")]
		public virtual unsafe void Remove (string p0)
		{
			// The key becomes a new local reference for the duration of the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// A void call on this instance with the key as its only argument.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("remove.(Ljava/lang/String;)V", this, __args);
			} finally {
				// Releases the key reference whether or not the call threw.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Caches the callback for the boolean Set overload. Each Set overload has its own cache
		/// field because each has a different JNI signature.
		/// </summary>
		static Delegate cb_set_Ljava_lang_String_Z;
		/// <summary>
		/// Routes Java set(String, boolean) into the managed Set(string, bool) override.
		/// </summary>
		static void n_Set_Ljava_lang_String_Z (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, bool p1)
		{
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// C# overload resolution on the static type of p1, here bool, selects the matching
			// virtual Set.
			__this.Set (p0, p1);
		}

		/// <summary>
		/// Connector named by the boolean Set's Register attribute.
		/// </summary>
		static Delegate GetSet_Ljava_lang_String_ZHandler ()
		{
			// Creates the delegate lazily.
			if (cb_set_Ljava_lang_String_Z == null)
				cb_set_Ljava_lang_String_Z = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, bool>) n_Set_Ljava_lang_String_Z);
			// Returns the cached delegate.
			return cb_set_Ljava_lang_String_Z;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='set' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='boolean']]"
		[Register ("set", "(Ljava/lang/String;Z)V", "GetSet_Ljava_lang_String_ZHandler")]
		public virtual unsafe void Set (string p0, bool p1)
		{
			// Five Set overloads are chosen by the C# type of p1, and each sends a different JNI
			// signature. For example, Set(key, true) goes to "Z", Set(key, 5) to "I", Set(key, 5L)
			// to "J", Set(key, "x") to the String form and Set(key, new[] {"a"}) to the String[]
			// form.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// The boolean travels by value, so no reference needs freeing for it.
				__args [1] = new JniArgumentValue (p1);
				// The lookup key "set.(Ljava/lang/String;Z)V" selects the Java overload that takes
				// a boolean.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("set.(Ljava/lang/String;Z)V", this, __args);
			} finally {
				// Frees the key reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Caches the callback for the int Set overload.
		/// </summary>
		static Delegate cb_set_Ljava_lang_String_I;
		/// <summary>
		/// Routes Java set(String, int) into the managed Set(string, int) override.
		/// </summary>
		static void n_Set_Ljava_lang_String_I (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, int p1)
		{
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// An int p1 binds to the int overload, not the long one.
			__this.Set (p0, p1);
		}

		/// <summary>
		/// Connector named by the int Set's Register attribute.
		/// </summary>
		static Delegate GetSet_Ljava_lang_String_IHandler ()
		{
			// Creates the delegate once.
			if (cb_set_Ljava_lang_String_I == null)
				cb_set_Ljava_lang_String_I = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, int>) n_Set_Ljava_lang_String_I);
			// Returns the cached delegate.
			return cb_set_Ljava_lang_String_I;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='set' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='int']]"
		[Register ("set", "(Ljava/lang/String;I)V", "GetSet_Ljava_lang_String_IHandler")]
		public virtual unsafe void Set (string p0, int p1)
		{
			// The key's local reference is freed in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// The int is sent as a JNI jint.
				__args [1] = new JniArgumentValue (p1);
				// The "I" in the signature selects Java's int overload of set.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("set.(Ljava/lang/String;I)V", this, __args);
			} finally {
				// Releases the key reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Caches the callback for the Set overload that takes a string value.
		/// </summary>
		static Delegate cb_set_Ljava_lang_String_Ljava_lang_String_;
		/// <summary>
		/// Routes Java set(String, String) into the managed override. Both arguments arrive as
		/// borrowed Java string handles.
		/// </summary>
		static void n_Set_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// The value is copied the same way as the key, and a Java null becomes a C# null.
			string p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
			__this.Set (p0, p1);
		}

		/// <summary>
		/// Connector named by the string Set's Register attribute.
		/// </summary>
		static Delegate GetSet_Ljava_lang_String_Ljava_lang_String_Handler ()
		{
			// Creates the delegate lazily.
			if (cb_set_Ljava_lang_String_Ljava_lang_String_ == null)
				cb_set_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Set_Ljava_lang_String_Ljava_lang_String_);
			// Returns the cached delegate.
			return cb_set_Ljava_lang_String_Ljava_lang_String_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='set' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String']]"
		[Register ("set", "(Ljava/lang/String;Ljava/lang/String;)V", "GetSet_Ljava_lang_String_Ljava_lang_String_Handler")]
		public virtual unsafe void Set (string p0, string p1)
		{
			// Both the key and the value get their own new local reference.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// The value reference is created before the try, alongside the key's.
			IntPtr native_p1 = JNIEnv.NewString (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// Java receives two string handles in the order key, value.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("set.(Ljava/lang/String;Ljava/lang/String;)V", this, __args);
			} finally {
				// Deletes both references in the same finally block, so neither outlives the call.
				JNIEnv.DeleteLocalRef (native_p0);
				JNIEnv.DeleteLocalRef (native_p1);
			}
		}

		/// <summary>
		/// Caches the callback for the Set overload that takes a string array.
		/// </summary>
		static Delegate cb_set_Ljava_lang_String_arrayLjava_lang_String_;
		/// <summary>
		/// Routes Java set(String, String[]) into the managed override and then writes the managed
		/// array back into the Java array.
		/// </summary>
		static void n_Set_Ljava_lang_String_arrayLjava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
		{
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// GetArray copies the Java String[] into a new managed string[] without taking
			// ownership of the Java array.
			string[] p1 = (string[]) JNIEnv.GetArray (native_p1, JniHandleOwnership.DoNotTransfer, typeof (string));
			__this.Set (p0, p1);
			// After the override has run, CopyArray writes the managed elements back into the
			// caller's Java array, so element changes made by the override are visible to Java. A
			// null array skips this step.
			if (p1 != null)
				JNIEnv.CopyArray (p1, native_p1);
		}

		/// <summary>
		/// Connector named by the array Set's Register attribute.
		/// </summary>
		static Delegate GetSet_Ljava_lang_String_arrayLjava_lang_String_Handler ()
		{
			// Creates the delegate once.
			if (cb_set_Ljava_lang_String_arrayLjava_lang_String_ == null)
				cb_set_Ljava_lang_String_arrayLjava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_Set_Ljava_lang_String_arrayLjava_lang_String_);
			// Returns the cached delegate.
			return cb_set_Ljava_lang_String_arrayLjava_lang_String_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='set' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='java.lang.String[]']]"
		[Register ("set", "(Ljava/lang/String;[Ljava/lang/String;)V", "GetSet_Ljava_lang_String_arrayLjava_lang_String_Handler")]
		public virtual unsafe void Set (string p0, string[] p1)
		{
			// The key is converted as in the other overloads.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			// NewArray copies the managed elements into a new Java String[] local reference. For
			// {"a", "b"}, Java receives a two-element array holding "a" and "b".
			IntPtr native_p1 = JNIEnv.NewArray (p1);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				__args [1] = new JniArgumentValue (native_p1);
				// The signature "[Ljava/lang/String;" marks the second argument as a Java string
				// array.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("set.(Ljava/lang/String;[Ljava/lang/String;)V", this, __args);
			} finally {
				// The key is always freed. The array is handled only when p1 is not null.
				JNIEnv.DeleteLocalRef (native_p0);
				if (p1 != null) {
					// Copies the Java array's elements back into p1 after the call. This keeps the
					// managed array consistent with any elements the Java side replaced.
					JNIEnv.CopyArray (native_p1, p1);
					// The array reference is released only after the copy-back, because the copy
					// reads through that handle.
					JNIEnv.DeleteLocalRef (native_p1);
					// Keeps p1 reachable until the copy-back has finished.
					global::System.GC.KeepAlive (p1);
				}
			}
		}

		/// <summary>
		/// Caches the callback for the long Set overload.
		/// </summary>
		static Delegate cb_set_Ljava_lang_String_J;
		/// <summary>
		/// Routes Java set(String, long) into the managed Set(string, long) override.
		/// </summary>
		static void n_Set_Ljava_lang_String_J (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, long p1)
		{
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			// A long p1 binds to this overload. Set(key, 5) binds to the int overload instead.
			__this.Set (p0, p1);
		}

		/// <summary>
		/// Connector named by the long Set's Register attribute.
		/// </summary>
		static Delegate GetSet_Ljava_lang_String_JHandler ()
		{
			// Creates the delegate lazily.
			if (cb_set_Ljava_lang_String_J == null)
				cb_set_Ljava_lang_String_J = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, long>) n_Set_Ljava_lang_String_J);
			// Returns the cached delegate.
			return cb_set_Ljava_lang_String_J;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='set' and count(parameter)=2 and parameter[1][@type='java.lang.String'] and parameter[2][@type='long']]"
		[Register ("set", "(Ljava/lang/String;J)V", "GetSet_Ljava_lang_String_JHandler")]
		public virtual unsafe void Set (string p0, long p1)
		{
			// The key's local reference is created before the try.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [2];
				__args [0] = new JniArgumentValue (native_p0);
				// The 64-bit value is sent as a JNI jlong.
				__args [1] = new JniArgumentValue (p1);
				// The "J" signature selects Java's long overload of set.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("set.(Ljava/lang/String;J)V", this, __args);
			} finally {
				// Releases the key reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Caches the callback delegate for setCustomData(String).
		/// </summary>
		static Delegate cb_setCustomData_Ljava_lang_String_;
		/// <summary>
		/// Routes Java setCustomData into a managed SetCustomData override.
		/// </summary>
		static void n_SetCustomData_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The string argument is copied from the borrowed Java handle.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetCustomData (p0);
		}

		/// <summary>
		/// Connector named by SetCustomData's Register attribute.
		/// </summary>
		static Delegate GetSetCustomData_Ljava_lang_String_Handler ()
		{
			// Creates the delegate once.
			if (cb_setCustomData_Ljava_lang_String_ == null)
				cb_setCustomData_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetCustomData_Ljava_lang_String_);
			// Returns the cached delegate.
			return cb_setCustomData_Ljava_lang_String_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='setCustomData' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setCustomData", "(Ljava/lang/String;)V", "GetSetCustomData_Ljava_lang_String_Handler")]
		public virtual unsafe void SetCustomData (string p0)
		{
			// The argument becomes a new local reference, freed in the finally block.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// A void call with the single string argument.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setCustomData.(Ljava/lang/String;)V", this, __args);
			} finally {
				// Frees the argument reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Caches the callback for the parameterless setFirstLaunchCalled "()V". It is kept apart
		/// from cb_setFirstLaunchCalled_Z, which serves the boolean overload.
		/// </summary>
		static Delegate cb_setFirstLaunchCalled;
		/// <summary>
		/// Routes Java's no-argument setFirstLaunchCalled into a managed SetFirstLaunchCalled
		/// override.
		/// </summary>
		static void n_SetFirstLaunchCalled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Calls the method, not the FirstLaunchCalled setter. These are two different Java
			// overloads.
			__this.SetFirstLaunchCalled ();
		}

		/// <summary>
		/// Connector named by SetFirstLaunchCalled's Register attribute.
		/// </summary>
		static Delegate GetSetFirstLaunchCalledHandler ()
		{
			// Creates the delegate lazily.
			if (cb_setFirstLaunchCalled == null)
				cb_setFirstLaunchCalled = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetFirstLaunchCalled);
			// Returns the cached delegate.
			return cb_setFirstLaunchCalled;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='setFirstLaunchCalled' and count(parameter)=0]"
		[Register ("setFirstLaunchCalled", "()V", "GetSetFirstLaunchCalledHandler")]
		protected virtual unsafe void SetFirstLaunchCalled ()
		{
			// A protected call with no arguments. Subclasses may override it, but outside callers
			// cannot reach it.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setFirstLaunchCalled.()V", this, null);
		}

		/// <summary>
		/// Caches the callback for setOnReceiveCalled.
		/// </summary>
		static Delegate cb_setOnReceiveCalled;
		/// <summary>
		/// Routes Java setOnReceiveCalled into a managed override of the protected method.
		/// </summary>
		static void n_SetOnReceiveCalled (IntPtr jnienv, IntPtr native__this)
		{
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Dispatches virtually on the managed peer.
			__this.SetOnReceiveCalled ();
		}

		/// <summary>
		/// Connector named by SetOnReceiveCalled's Register attribute.
		/// </summary>
		static Delegate GetSetOnReceiveCalledHandler ()
		{
			// Creates the delegate once.
			if (cb_setOnReceiveCalled == null)
				cb_setOnReceiveCalled = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_SetOnReceiveCalled);
			// Returns the cached delegate.
			return cb_setOnReceiveCalled;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='setOnReceiveCalled' and count(parameter)=0]"
		[Register ("setOnReceiveCalled", "()V", "GetSetOnReceiveCalledHandler")]
		protected virtual unsafe void SetOnReceiveCalled ()
		{
			// A void call with no arguments. It is the only wrapper member that calls
			// setOnReceiveCalled.
			_members.InstanceMethods.InvokeVirtualVoidMethod ("setOnReceiveCalled.()V", this, null);
		}

		/// <summary>
		/// Caches the callback for setReferrer(String).
		/// </summary>
		static Delegate cb_setReferrer_Ljava_lang_String_;
		/// <summary>
		/// Routes Java setReferrer into a managed SetReferrer override.
		/// </summary>
		static void n_SetReferrer_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// The referrer string is copied without taking ownership of the argument.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetReferrer (p0);
		}

		/// <summary>
		/// Connector named by SetReferrer's Register attribute.
		/// </summary>
		static Delegate GetSetReferrer_Ljava_lang_String_Handler ()
		{
			// Creates the delegate lazily.
			if (cb_setReferrer_Ljava_lang_String_ == null)
				cb_setReferrer_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetReferrer_Ljava_lang_String_);
			// Returns the cached delegate.
			return cb_setReferrer_Ljava_lang_String_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='setReferrer' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setReferrer", "(Ljava/lang/String;)V", "GetSetReferrer_Ljava_lang_String_Handler")]
		protected virtual unsafe void SetReferrer (string p0)
		{
			// The argument becomes a new local reference. The method is protected, so only
			// subclasses can call it from C#.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// A void call with the single string argument.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setReferrer.(Ljava/lang/String;)V", this, __args);
			} finally {
				// Frees the argument reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// Caches the callback for setUserEmails(String).
		/// </summary>
		static Delegate cb_setUserEmails_Ljava_lang_String_;
		/// <summary>
		/// Routes Java setUserEmails into a managed SetUserEmails override.
		/// </summary>
		static void n_SetUserEmails_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			global::Com.Appsflyer.AppsFlyerProperties __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
			// Copies the borrowed string argument.
			string p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
			__this.SetUserEmails (p0);
		}

		/// <summary>
		/// Connector named by SetUserEmails' Register attribute.
		/// </summary>
		static Delegate GetSetUserEmails_Ljava_lang_String_Handler ()
		{
			// Creates the delegate once.
			if (cb_setUserEmails_Ljava_lang_String_ == null)
				cb_setUserEmails_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetUserEmails_Ljava_lang_String_);
			// Returns the cached delegate.
			return cb_setUserEmails_Ljava_lang_String_;
		}

		// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties']/method[@name='setUserEmails' and count(parameter)=1 and parameter[1][@type='java.lang.String']]"
		[Register ("setUserEmails", "(Ljava/lang/String;)V", "GetSetUserEmails_Ljava_lang_String_Handler")]
		public virtual unsafe void SetUserEmails (string p0)
		{
			// The argument becomes a new local reference for the call.
			IntPtr native_p0 = JNIEnv.NewString (p0);
			try {
				JniArgumentValue* __args = stackalloc JniArgumentValue [1];
				__args [0] = new JniArgumentValue (native_p0);
				// This wrapper exposes only the single-string form of setUserEmails.
				_members.InstanceMethods.InvokeVirtualVoidMethod ("setUserEmails.(Ljava/lang/String;)V", this, __args);
			} finally {
				// Frees the argument reference.
				JNIEnv.DeleteLocalRef (native_p0);
			}
		}

		/// <summary>
		/// The per-type cache of the Java class and its method and field IDs, keyed by the JNI
		/// class name. Every wrapper member above reads it. Each "name.signature" string passed to
		/// it must match the Java declaration exactly, or the lookup fails when that member is
		/// called.
		/// </summary>
		internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/appsflyer/AppsFlyerProperties", typeof (AppsFlyerProperties));

		// Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties$EmailsCryptType']"
		[global::Android.Runtime.Register ("com/appsflyer/AppsFlyerProperties$EmailsCryptType", DoNotGenerateAcw=true)]
		public sealed class EmailsCryptType : global::Java.Lang.Enum {

			// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties$EmailsCryptType']/field[@name='NONE']"
			[Register ("NONE")]
			public static global::Com.Appsflyer.AppsFlyerProperties.EmailsCryptType None {
				// Each read fetches the static NONE field through JNI again. Nothing is cached in
				// managed code.
				get {
					// TransferLocalRef hands the field value's local reference to GetObject, which
					// may return the wrapper already bound to that Java constant.
					return global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties.EmailsCryptType> (_members.StaticFields.GetObjectValue ("NONE.Lcom/appsflyer/AppsFlyerProperties$EmailsCryptType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			// Metadata.xml XPath field reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties$EmailsCryptType']/field[@name='SHA256']"
			[Register ("SHA256")]
			public static global::Com.Appsflyer.AppsFlyerProperties.EmailsCryptType Sha256 {
				// Reads the SHA256 constant from Java on each access.
				get {
					// Uses the same ownership transfer as None, so the returned reference is
					// released by the wrapper lookup.
					return global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties.EmailsCryptType> (_members.StaticFields.GetObjectValue ("SHA256.Lcom/appsflyer/AppsFlyerProperties$EmailsCryptType;").Handle, JniHandleOwnership.TransferLocalRef);
				}
			}

			/// <summary>
			/// Inside this nested class, _members refers to the enum's own cache and not the outer
			/// class's. class_ref therefore gives the handle of the nested enum class.
			/// </summary>
			internal static new IntPtr class_ref {
				get {
					// The handle is owned by the nested _members and must not be deleted by
					// callers.
					return _members.JniPeerType.PeerReference.Handle;
				}
			}

			/// <summary>
			/// Points the base runtime at the enum's member cache.
			/// </summary>
			public override global::Java.Interop.JniPeerMembers JniPeerMembers {
				get { return _members; }
			}

			/// <summary>
			/// Reports the enum's Java class for the dispatch decisions made by the base runtime.
			/// </summary>
			protected override IntPtr ThresholdClass {
				get { return _members.JniPeerType.PeerReference.Handle; }
			}

			/// <summary>
			/// Reports the enum's managed type, matching the type registered in its _members.
			/// </summary>
			protected override global::System.Type ThresholdType {
				get { return _members.ManagedPeerType; }
			}

			/// <summary>
			/// Internal, because enum constants exist only on the Java side. Managed code obtains
			/// them through None, Sha256, ValueOf or Values and never constructs them.
			/// </summary>
			internal EmailsCryptType (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer) {}

			public unsafe int Value {
				// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties$EmailsCryptType']/method[@name='getValue' and count(parameter)=0]"
				[Register ("getValue", "()I", "")]
				get {
					// Method key for the Java getValue accessor. It is used for a non-virtual call
					// because the sealed class cannot be overridden.
					const string __id = "getValue.()I";
					
					// InvokeNonvirtualInt32Method calls the Java getValue directly on this class.
					// No callback path is involved, which matches the empty connector in its
					// Register attribute.
					var __rm = _members.InstanceMethods.InvokeNonvirtualInt32Method (__id, this, null);
					// The Java int is returned unchanged.
					return __rm;
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties$EmailsCryptType']/method[@name='valueOf' and count(parameter)=1 and parameter[1][@type='java.lang.String'] and return-type[@type='com.appsflyer.AppsFlyerProperties.EmailsCryptType']]"
			[Register ("valueOf", "(Ljava/lang/String;)Lcom/appsflyer/AppsFlyerProperties$EmailsCryptType;", "")]
			public static unsafe global::Com.Appsflyer.AppsFlyerProperties.EmailsCryptType ValueOf (string p0)
			{
				// The name becomes a Java string. Java's standard enum valueOf throws for a name
				// that matches no constant, so ValueOf("SHA256") refers to the same Java object as
				// Sha256 while an unknown name raises an exception.
				IntPtr native_p0 = JNIEnv.NewString (p0);
				try {
					JniArgumentValue* __args = stackalloc JniArgumentValue [1];
					__args [0] = new JniArgumentValue (native_p0);
					// A static call on the enum class with no receiver.
					var __rm = _members.StaticMethods.InvokeObjectMethod ("valueOf.(Ljava/lang/String;)Lcom/appsflyer/AppsFlyerProperties$EmailsCryptType;", __args);
					// Wraps the returned constant and transfers its local reference to the wrapper
					// lookup.
					return global::Java.Lang.Object.GetObject<global::Com.Appsflyer.AppsFlyerProperties.EmailsCryptType> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
				} finally {
					// Frees the name reference after the lookup.
					JNIEnv.DeleteLocalRef (native_p0);
				}
			}

			// Metadata.xml XPath method reference: path="/api/package[@name='com.appsflyer']/class[@name='AppsFlyerProperties$EmailsCryptType']/method[@name='values' and count(parameter)=0 and return-type[@type='com.appsflyer.AppsFlyerProperties.EmailsCryptType[]']]"
			[Register ("values", "()[Lcom/appsflyer/AppsFlyerProperties$EmailsCryptType;", "")]
			public static unsafe global::Com.Appsflyer.AppsFlyerProperties.EmailsCryptType[] Values ()
			{
				// Java's values() returns a new array on each call, in declaration order. GetArray
				// converts it into a managed array of wrappers and releases the Java array
				// reference.
				return (global::Com.Appsflyer.AppsFlyerProperties.EmailsCryptType[]) JNIEnv.GetArray (_members.StaticMethods.InvokeObjectMethod ("values.()[Lcom/appsflyer/AppsFlyerProperties$EmailsCryptType;", null).Handle, JniHandleOwnership.TransferLocalRef, typeof (global::Com.Appsflyer.AppsFlyerProperties.EmailsCryptType));
			}

			/// <summary>
			/// The enum's own member cache, keyed by the nested JNI name with "$". It holds the IDs
			/// used by None, Sha256, Value, ValueOf and Values.
			/// </summary>
			internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/appsflyer/AppsFlyerProperties$EmailsCryptType", typeof (EmailsCryptType));
		}
	}
}
