/*
 * Bridges a Java conversion-listener object to .NET delegates. The constructor creates and binds
 * the Java peer, and each of the four callbacks wraps its argument in a matching EventArgs and
 * invokes the corresponding handler field. A callback with no handler assigned does nothing.
 */
using Android.Runtime;
using System;
using System.Collections.Generic;
using Java.Lang;
using Android.OS;

namespace Com.Appsflyer {

	[RegisterAttribute ("mono/com/appsflyer/AppsFlyerConversionListenerImplementor")]
	sealed class IAppsFlyerConversionListenerImplementor : Java.Lang.Object, IAppsFlyerConversionListener {

		/// <summary>
		/// Passed as the sender to every handler, so subscribers see the object given at
		/// construction rather than this bridge.
		/// </summary>
		object sender;

		public EventHandler<AppOpenAttributionEventArgs> OnAppOpenAttributionHandler;
		public EventHandler<AttributionFailureEventArgs> OnAttributionFailureHandler;
		public EventHandler<ConversionDataFailEventArgs> OnConversionDataFailHandler;
		public EventHandler<ConversionDataSuccessEventArgs> OnConversionDataSuccessHandler;

		internal static bool __IsEmpty (IAppsFlyerConversionListenerImplementor value)
		{
			// True only when all four handlers are null.
			return (value.OnAppOpenAttributionHandler == null && value.OnAttributionFailureHandler == null && value.OnConversionDataFailHandler == null && value.OnConversionDataSuccessHandler == null);
		}

		public IAppsFlyerConversionListenerImplementor (object sender)
			: base (
				global::Android.Runtime.JNIEnv.StartCreateInstance ("mono/com/appsflyer/AppsFlyerConversionListenerImplementor", "()V"),
				JniHandleOwnership.TransferLocalRef)
		{
			// Runs the no-argument Java constructor on the handle started in the base call.
			global::Android.Runtime.JNIEnv.FinishCreateInstance (Handle, "()V");
			this.sender = sender;
		}


		public void OnAppOpenAttribution (IDictionary<string, string> p0)
		{
			// Reading the field into a local first means a handler cleared between the check and
			// the call cannot be invoked as null.
			var __h = OnAppOpenAttributionHandler;
			if (__h != null)
				__h (sender, new AppOpenAttributionEventArgs (p0));
		}

		public void OnAttributionFailure (string p0)
		{
			var __h = OnAttributionFailureHandler;
			if (__h != null)
				__h (sender, new AttributionFailureEventArgs (p0));
		}

		public void OnConversionDataFail (string p0)
		{
			var __h = OnConversionDataFailHandler;
			if (__h != null)
				__h (sender, new ConversionDataFailEventArgs (p0));
		}

		public void OnConversionDataSuccess (IDictionary<string, Java.Lang.Object> p0)
		{
			var __h = OnConversionDataSuccessHandler;
			if (__h != null)
				__h (sender, new ConversionDataSuccessEventArgs (p0));
		}
	}
}
