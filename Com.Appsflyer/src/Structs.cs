/*
 * Lets managed code create and drive a Java HTTP task object, and lets Java call back into managed
 * overrides, with all traffic going over JNI. Most bound members pair a managed method, which
 * invokes the Java method by signature, with a static n_ callback that Java reaches through a
 * lazily cached delegate; the callback finds the managed peer and forwards converted arguments.
 * Invoker classes wrap an existing Java object that implements a listener interface, check its
 * type and hold a global class reference until disposal. An implementor class turns Java listener
 * calls into managed EventHandler calls, and small EventArgs types carry each callback's single
 * argument. Strings and maps become local JNI references that are deleted after use, and
 * GC.KeepAlive keeps managed wrappers reachable until Java has used their handles.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Android.Runtime;
using Java.Interop;
using Java.Lang;

namespace Com.Appsflyer
{
	#region CreateOneLinkHttpTask
    
    // Metadata.xml XPath class reference: path="/api/package[@name='com.appsflyer']/class[@name='CreateOneLinkHttpTask']"
    [global::Android.Runtime.Register("com/appsflyer/CreateOneLinkHttpTask", DoNotGenerateAcw=true)]
    public class CreateOneLinkHttpTask : global::Com.Appsflyer.OneLinkHttpTask {
	
        /// <summary>
        /// Shared JNI metadata for the bound Java class. The constructor and every instance call
        /// below resolve Java methods by signature through it, and `new` hides the base type's
        /// field so lookups target this class and not the parent.
        /// </summary>
        internal static new readonly JniPeerMembers _members = new XAPeerMembers ("com/appsflyer/CreateOneLinkHttpTask", typeof (CreateOneLinkHttpTask));

        /// <summary>
        /// Raw class handle read from _members on each access; it is not a separately held global
        /// reference.
        /// </summary>
        internal new static IntPtr class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Gives the binding runtime this class's members instead of the inherited ones.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }
		
        /// <summary>
        /// The class handle and the managed type the runtime compares against when it dispatches
        /// calls for this type.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }
		
        /// <summary>
        /// Wraps a Java object that already exists; transfer tells the base whether this wrapper
        /// takes over the incoming reference.
        /// </summary>
        protected CreateOneLinkHttpTask (IntPtr javaReference, JniHandleOwnership transfer)
            : base (javaReference, transfer)
        {}
		
        [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;Ljava/util/Map;Lcom/appsflyer/AppsFlyerLibCore;Landroid/content/Context;Z)V", "")]
        public unsafe CreateOneLinkHttpTask (string oneLinkId, global::System.Collections.Generic.IDictionary<string, string>? data, global::Com.Appsflyer.AppsFlyerLibCore? afLib, global::Android.Content.Context? context, bool isTrackingStopped) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero handle means this peer is already bound to a Java object, so no second
            // Java instance is created.
            if (Handle != IntPtr.Zero)
                return;

            IntPtr native_oneLinkId = JNIEnv.NewString (oneLinkId);
            // Converts the managed dictionary into a local reference to a Java Map; the finally
            // block releases it.
            IntPtr native_data = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (data);
            try {
                // Five slots in the same order as the JNI signature: String, Map, library-core
                // object, Context, boolean.
                JniArgumentValue* __args = stackalloc JniArgumentValue [5];
                __args [0] = new JniArgumentValue (native_oneLinkId);
                __args [1] = new JniArgumentValue (native_data);
                // A null wrapper is passed as a zero handle, which Java receives as null.
                __args [2] = new JniArgumentValue ((afLib == null) ? IntPtr.Zero : ((global::Java.Lang.Object) afLib).Handle);
                __args [3] = new JniArgumentValue ((context == null) ? IntPtr.Zero : ((global::Java.Lang.Object) context).Handle);
                __args [4] = new JniArgumentValue (isTrackingStopped);
                // Passing the runtime type lets a managed subclass be allocated as its own Java
                // peer class and not as the base Java class.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;Ljava/util/Map;Lcom/appsflyer/AppsFlyerLibCore;Landroid/content/Context;Z)V", this.GetType (), __args);
                // The handle is set before FinishCreateInstance runs the Java constructor, so any
                // virtual callback the Java constructor makes can already find this managed peer.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;Ljava/util/Map;Lcom/appsflyer/AppsFlyerLibCore;Landroid/content/Context;Z)V", this, __args);
            } finally {
                // Runs whether or not creation threw. The local references are freed, and the
                // wrappers stay reachable until Java has received their handles.
                JNIEnv.DeleteLocalRef (native_oneLinkId);
                JNIEnv.DeleteLocalRef (native_data);
                global::System.GC.KeepAlive (data);
                global::System.GC.KeepAlive (afLib);
                global::System.GC.KeepAlive (context);
            }
        }
		
        /// <summary>
        /// Delegate cache shared by all instances, built on first request so the Java getOneLinkUrl
        /// native hook has a managed target.
        /// </summary>
        static Delegate? cb_getOneLinkUrl;
        /// <summary>
        /// Named in the Register attribute on OneLinkUrl; the runtime calls it when it wires the
        /// Java method to managed code.
        /// </summary>
        static Delegate GetGetOneLinkUrlHandler ()
        {
            if (cb_getOneLinkUrl == null)
                cb_getOneLinkUrl = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetOneLinkUrl);
            return cb_getOneLinkUrl;
        }

        /// <summary>
        /// Entry point when Java calls getOneLinkUrl on a managed subclass. It gets the managed
        /// peer without taking the handle, reads the possibly overridden property, and returns a
        /// new Java string reference to Java.
        /// </summary>
        static IntPtr n_GetOneLinkUrl (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.CreateOneLinkHttpTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            return JNIEnv.NewString (__this.OneLinkUrl);
        }
		
        protected unsafe override string? OneLinkUrl {
            [global::Android.Runtime.Register ("getOneLinkUrl", "()Ljava/lang/String;", "GetGetOneLinkUrlHandler")]
            get {
                // Calls the Java virtual getter. TransferLocalRef makes GetString release the
                // returned local reference after it copies the string.
                return JNIEnv.GetString (_members.InstanceMethods.InvokeVirtualObjectMethod ("getOneLinkUrl.()Ljava/lang/String;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
            }
        }
		
        /// <summary>
        /// Lazily built callback delegate for Java's handleResponse, reused for every instance.
        /// </summary>
        static Delegate? cb_handleResponse_Ljava_lang_String_;
        static Delegate GetHandleResponse_Ljava_lang_String_Handler ()
        {
            if (cb_handleResponse_Ljava_lang_String_ == null)
                cb_handleResponse_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_HandleResponse_Ljava_lang_String_);
            return cb_handleResponse_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed bridge for handleResponse. The Java string is copied without taking
        /// ownership, and the `!` does not stop a null from reaching HandleResponse.
        /// </summary>
        static void n_HandleResponse_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_content)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.CreateOneLinkHttpTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            string? content = JNIEnv.GetString (native_content, JniHandleOwnership.DoNotTransfer)!;
            __this.HandleResponse (content);
        }
		
        [global::Android.Runtime.Register ("handleResponse", "(Ljava/lang/String;)V", "GetHandleResponse_Ljava_lang_String_Handler")]
        protected unsafe override void HandleResponse (string? content)
        {
            // A null content yields a zero handle, so Java receives null; the finally block frees
            // the local reference even if the Java call throws.
            IntPtr native_content = JNIEnv.NewString (content);
            try {
                JniArgumentValue* __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (native_content);
                _members.InstanceMethods.InvokeVirtualVoidMethod ("handleResponse.(Ljava/lang/String;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (native_content);
            }
        }
		
        /// <summary>
        /// Lazily built callback delegate for Java's initRequest.
        /// </summary>
        static Delegate? cb_initRequest_Ljavax_net_ssl_HttpsURLConnection_;
        static Delegate GetInitRequest_Ljavax_net_ssl_HttpsURLConnection_Handler ()
        {
            if (cb_initRequest_Ljavax_net_ssl_HttpsURLConnection_ == null)
                cb_initRequest_Ljavax_net_ssl_HttpsURLConnection_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_InitRequest_Ljavax_net_ssl_HttpsURLConnection_);
            return cb_initRequest_Ljavax_net_ssl_HttpsURLConnection_;
        }

        /// <summary>
        /// Java-to-managed bridge for initRequest. It wraps the Java connection without taking
        /// ownership and forwards it to the managed override.
        /// </summary>
        static void n_InitRequest_Ljavax_net_ssl_HttpsURLConnection_ (IntPtr jnienv, IntPtr native__this, IntPtr native_conn)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.CreateOneLinkHttpTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var conn = global::Java.Lang.Object.GetObject<global::Javax.Net.Ssl.HttpsURLConnection> (native_conn, JniHandleOwnership.DoNotTransfer)!;
            __this.InitRequest (conn);
        }
		
        [global::Android.Runtime.Register ("initRequest", "(Ljavax/net/ssl/HttpsURLConnection;)V", "GetInitRequest_Ljavax_net_ssl_HttpsURLConnection_Handler")]
        protected unsafe override void InitRequest (global::Javax.Net.Ssl.HttpsURLConnection? conn)
        {
            // No local reference is created here, so there is nothing to free. KeepAlive only
            // keeps conn's wrapper alive until the Java call returns.
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            __args [0] = new JniArgumentValue ((conn == null) ? IntPtr.Zero : ((global::Java.Lang.Object) conn).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod ("initRequest.(Ljavax/net/ssl/HttpsURLConnection;)V", this, __args);
            global::System.GC.KeepAlive (conn);
        }
		
        /// <summary>
        /// Lazily built callback delegate for Java's no-argument onErrorResponse.
        /// </summary>
        static Delegate? cb_onErrorResponse;
        static Delegate GetOnErrorResponseHandler ()
        {
            if (cb_onErrorResponse == null)
                cb_onErrorResponse = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr>) n_OnErrorResponse);
            return cb_onErrorResponse;
        }

        /// <summary>
        /// Java-to-managed bridge for onErrorResponse; it only resolves the peer and calls the
        /// override.
        /// </summary>
        static void n_OnErrorResponse (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.CreateOneLinkHttpTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            __this.OnErrorResponse ();
        }
		
        [global::Android.Runtime.Register ("onErrorResponse", "()V", "GetOnErrorResponseHandler")]
        protected unsafe override void OnErrorResponse ()
        {
            // A method with no parameters passes a null argument pointer.
            _members.InstanceMethods.InvokeVirtualVoidMethod ("onErrorResponse.()V", this, null);
        }
		
        /// <summary>
        /// Lazily built callback delegate for Java's setListener.
        /// </summary>
        static Delegate? cb_setListener_Lcom_appsflyer_CreateOneLinkHttpTask_ResponseListener_;
        static Delegate GetSetListener_Lcom_appsflyer_CreateOneLinkHttpTask_ResponseListener_Handler ()
        {
            if (cb_setListener_Lcom_appsflyer_CreateOneLinkHttpTask_ResponseListener_ == null)
                cb_setListener_Lcom_appsflyer_CreateOneLinkHttpTask_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_SetListener_Lcom_appsflyer_CreateOneLinkHttpTask_ResponseListener_);
            return cb_setListener_Lcom_appsflyer_CreateOneLinkHttpTask_ResponseListener_;
        }

        /// <summary>
        /// Java-to-managed bridge for setListener. It resolves the Java listener object to its
        /// managed IResponseListener wrapper before forwarding it.
        /// </summary>
        static void n_SetListener_Lcom_appsflyer_CreateOneLinkHttpTask_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_responseListener)
        {
            var __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.CreateOneLinkHttpTask> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
            var responseListener = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.CreateOneLinkHttpTask.IResponseListener> (native_responseListener, JniHandleOwnership.DoNotTransfer)!;
            __this.SetListener (responseListener);
        }
		
        [global::Android.Runtime.Register ("setListener", "(Lcom/appsflyer/CreateOneLinkHttpTask$ResponseListener;)V", "GetSetListener_Lcom_appsflyer_CreateOneLinkHttpTask_ResponseListener_Handler")]
        public virtual unsafe void SetListener (global::Com.Appsflyer.CreateOneLinkHttpTask.IResponseListener responseListener)
        {
            JniArgumentValue* __args = stackalloc JniArgumentValue [1];
            // A null listener becomes a zero handle. A non-null listener must be a
            // Java.Lang.Object, because the cast throws InvalidCastException for any other
            // implementation of the interface.
            __args [0] = new JniArgumentValue ((responseListener == null) ? IntPtr.Zero : ((global::Java.Lang.Object) responseListener).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod ("setListener.(Lcom/appsflyer/CreateOneLinkHttpTask$ResponseListener;)V", this, __args);
            global::System.GC.KeepAlive (responseListener);
        }

        /// <summary>
        /// Builds an event-forwarding listener whose handlers will receive this task as the sender.
        /// </summary>
        IResponseListenerImplementor __CreateIResponseListenerImplementor ()
        {
            return new IResponseListenerImplementor (this);
        }
		
        // Metadata.xml XPath interface reference: path="/api/package[@name='com.appsflyer']/class[@name='CreateOneLinkHttpTask']/interface[@name='CreateOneLinkHttpTask.ResponseListener']"
        [global::Android.Runtime.Register ("com/appsflyer/CreateOneLinkHttpTask$ResponseListener", DoNotGenerateAcw=true)]
        internal class IResponseListenerInvoker : global::Java.Lang.Object, IResponseListener {
	
            /// <summary>
            /// JNI metadata for the listener interface itself. It is used only to check that
            /// incoming handles implement the interface.
            /// </summary>
            internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/appsflyer/CreateOneLinkHttpTask$ResponseListener", typeof (IResponseListenerInvoker));

            /// <summary>
            /// Interface class handle; Validate checks incoming handles against it.
            /// </summary>
            static IntPtr java_class_ref {
                get { return _members.JniPeerType.PeerReference.Handle; }
            }

            public override global::Java.Interop.JniPeerMembers JniPeerMembers {
                get { return _members; }
            }

            /// <summary>
            /// Returns the concrete runtime class of the wrapped object, not the interface class,
            /// so dispatch uses the object's real type.
            /// </summary>
            protected override IntPtr ThresholdClass {
                get { return class_ref; }
            }

            protected override global::System.Type ThresholdType {
                get { return _members.ManagedPeerType; }
            }

            /// <summary>
            /// Global reference to the wrapped object's class. The constructor sets it, OnResponse
            /// and OnResponseError look up method IDs against it, and Dispose releases it.
            /// </summary>
            IntPtr class_ref;
			
            /// <summary>
            /// Hides the inherited GetObject so callers get back the interface type.
            /// </summary>
            public static new IResponseListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
            {
                return global::Java.Lang.Object.GetObject<IResponseListener> (handle, transfer);
            }
			
            /// <summary>
            /// Runs before the base constructor, so a handle whose object does not implement the
            /// interface throws InvalidCastException before any wrapper is built.
            /// </summary>
            static IntPtr Validate (IntPtr handle)
            {
                if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                    throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
                        JNIEnv.GetClassNameFromInstance (handle), "com.appsflyer.CreateOneLinkHttpTask.ResponseListener"));
                return handle;
            }
			
            protected override void Dispose (bool disposing)
            {
                // The global reference is deleted only when set and is then zeroed, so a second
                // Dispose does not delete it twice.
                if (this.class_ref != IntPtr.Zero) {
                    JNIEnv.DeleteGlobalRef (this.class_ref);
                }
                this.class_ref = IntPtr.Zero;
                base.Dispose (disposing);
            }
			
        /// <summary>
        /// GetObjectClass returns a local reference. It is promoted to a global one so it stays
        /// valid after the current JNI frame, and the local copy is then dropped.
        /// </summary>
        public IResponseListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
        {
				IntPtr jniClass = JNIEnv.GetObjectClass (Handle);
                class_ref = JNIEnv.NewGlobalRef (jniClass);
                JNIEnv.DeleteLocalRef (jniClass);
        }
			
			/// <summary>
			/// Delegate cache for Java calls to onResponse on a managed implementation of the
			/// interface.
			/// </summary>
			static Delegate? cb_onResponse_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnResponse_Ljava_lang_String_Handler ()
			{
				if (cb_onResponse_Ljava_lang_String_ == null)
					cb_onResponse_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnResponse_Ljava_lang_String_);
				return cb_onResponse_Ljava_lang_String_;
			}

			/// <summary>
			/// Bridges Java's onResponse to whichever managed object implements the interface,
			/// copying the string argument without owning its reference.
			/// </summary>
			static void n_OnResponse_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.CreateOneLinkHttpTask.IResponseListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnResponse (p0);
			}
#pragma warning restore 0169
			
			/// <summary>
			/// Per-instance method ID cache, filled on first call from the concrete class
			/// reference.
			/// </summary>
			IntPtr id_onResponse_Ljava_lang_String_;
			/// <summary>
			/// Invokes onResponse on the wrapped Java object. The managed string is converted to a
			/// local reference, which is freed after the call.
			/// </summary>
			public unsafe void OnResponse (string? p0)
			{
				if (id_onResponse_Ljava_lang_String_ == IntPtr.Zero)
					id_onResponse_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onResponse", "(Ljava/lang/String;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onResponse_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}

			/// <summary>
			/// Delegate cache for Java calls to onResponseError on a managed implementation.
			/// </summary>
			static Delegate? cb_onResponseError_Ljava_lang_String_;
#pragma warning disable 0169
			static Delegate GetOnResponseError_Ljava_lang_String_Handler ()
			{
				if (cb_onResponseError_Ljava_lang_String_ == null)
					cb_onResponseError_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnResponseError_Ljava_lang_String_);
				return cb_onResponseError_Ljava_lang_String_;
			}

			/// <summary>
			/// Bridges Java's onResponseError to the managed implementation, with the same string
			/// handling as onResponse.
			/// </summary>
			static void n_OnResponseError_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
			{
				var __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.CreateOneLinkHttpTask.IResponseListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
				string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
				__this.OnResponseError (p0);
			}
#pragma warning restore 0169
			
			/// <summary>
			/// Per-instance method ID cache for onResponseError, resolved against class_ref on
			/// first use.
			/// </summary>
			IntPtr id_onResponseError_Ljava_lang_String_;
			/// <summary>
			/// Invokes onResponseError on the wrapped Java object. The converted string's local
			/// reference is freed once the call returns.
			/// </summary>
			public unsafe void OnResponseError (string? p0)
			{
				if (id_onResponseError_Ljava_lang_String_ == IntPtr.Zero)
					id_onResponseError_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onResponseError", "(Ljava/lang/String;)V");
				IntPtr native_p0 = JNIEnv.NewString (p0);
				JValue* __args = stackalloc JValue [1];
				__args [0] = new JValue (native_p0);
				JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onResponseError_Ljava_lang_String_, __args);
				JNIEnv.DeleteLocalRef (native_p0);
			}
			
        }

        /// <summary>
        /// Carries the string that onResponse received; P0 may be null.
        /// </summary>
        public class ResponseEventArgs : global::System.EventArgs {
            
	
            public ResponseEventArgs (string? p0)
            {
                this.p0 = p0;
            }
            
            string? p0;
            public string? P0 {
                get { return p0; }
            }
        }

        /// <summary>
        /// Carries the string that onResponseError received; P0 may be null.
        /// </summary>
        public class ResponseErrorEventArgs : global::System.EventArgs {
            
	
            public ResponseErrorEventArgs (string? p0)
            {
                this.p0 = p0;
            }
            
            string? p0;
            public string? P0 {
                get { return p0; }
            }
        }

        /// <summary>
        /// Java-side peer class, registered under this name, whose listener calls land in the
        /// managed methods below.
        /// </summary>
        [global::Android.Runtime.Register ("mono/com/appsflyer/CreateOneLinkHttpTask_ResponseListenerImplementor")]
		internal sealed class IResponseListenerImplementor : global::Java.Lang.Object, IResponseListener {
			/// <summary>
			/// Reported as the sender to every handler. Holding it here keeps the sender reachable
			/// for as long as this implementor lives.
			/// </summary>
			object sender;

			/// <summary>
			/// The base constructor takes a freshly allocated Java instance and owns its local
			/// reference.
			/// </summary>
			public IResponseListenerImplementor (object sender) : base (
            JNIEnv.StartCreateInstance ("mono/com/appsflyer/CreateOneLinkHttpTask_ResponseListenerImplementor", "()V"), JniHandleOwnership.TransferLocalRef) 
            {
				// Runs the Java no-argument constructor only after the base has stored the handle,
				// so the Java object is already linked to this managed peer.
				JNIEnv.FinishCreateInstance (((global::Java.Lang.Object) this).Handle, "()V");
				// We need to keep a reference alive:
				this.sender = sender;
			}
#pragma warning disable 0169

			public void OnResponse (string? p0)
			{
				// Copying the field to a local first means the handler checked for null is the
				// same one invoked, even if another thread clears the field in between.
				EventHandler<ResponseEventArgs>? __h = OnResponseHandler;
				if (__h != null)
					__h (sender, new ResponseEventArgs (p0));
			}

			/// <summary>
			/// Raises OnResponseErrorHandler with the same copy-then-check pattern; nothing happens
			/// when no handler is attached.
			/// </summary>
			public void OnResponseError (string? p0)
			{
				EventHandler<ResponseErrorEventArgs>? __h = OnResponseErrorHandler;
				if (__h != null)
					__h (sender, new ResponseErrorEventArgs (p0));
			}
			/// <summary>
			/// True only when neither handler is attached.
			/// </summary>
			internal static bool __IsEmpty (IResponseListenerImplementor value)
			{
				return value.OnResponseHandler == null && value.OnResponseErrorHandler == null;
			}
#pragma warning restore 0169

			/// <summary>
			/// Public delegate fields that callers combine or remove directly; a null field means
			/// that callback is ignored.
			/// </summary>
			public EventHandler<ResponseEventArgs>? OnResponseHandler;

			public EventHandler<ResponseErrorEventArgs>? OnResponseErrorHandler;
		}

        // Metadata.xml XPath interface reference: path="/api/package[@name='com.appsflyer']/class[@name='CreateOneLinkHttpTask']/interface[@name='CreateOneLinkHttpTask.ResponseListener']"
        [global::Android.Runtime.Register ("com/appsflyer/CreateOneLinkHttpTask$ResponseListener", "", "Com.Appsflyer.CreateOneLinkHttpTask/IResponseListenerInvoker")]
        public interface IResponseListener : IJavaObject, IDisposable {
			
            /// <summary>
            /// The connector names the handler method and the invoker type in the binding assembly
            /// that register the native callback for this method.
            /// </summary>
            [global::Android.Runtime.Register ("onResponse", "(Ljava/lang/String;)V", "GetOnResponse_Ljava_lang_String_Handler:Com.Appsflyer.CreateOneLinkHttpTask/IResponseListenerInvoker, AppsFlyerXamarinBindingAndroid")]
            void OnResponse (string? p0);

            /// <summary>
            /// Same connector scheme as OnResponse, for the error callback.
            /// </summary>
            [global::Android.Runtime.Register ("onResponseError", "(Ljava/lang/String;)V", "GetOnResponseError_Ljava_lang_String_Handler:Com.Appsflyer.CreateOneLinkHttpTask/IResponseListenerInvoker, AppsFlyerXamarinBindingAndroid")]
            void OnResponseError (string? p0);
        }
	
    }

	#endregion

    #region AppsFlyerConversionListener
    // Metadata.xml XPath interface reference: path="/api/package[@name='com.appsflyer']/interface[@name='AppsFlyerConversionListener']"
    [global::Android.Runtime.Register ("com/appsflyer/AppsFlyerConversionListener", DoNotGenerateAcw=true)]
    internal class IAppsFlyerConversionListenerInvoker : global::Java.Lang.Object, IAppsFlyerConversionListener {

        /// <summary>
        /// JNI metadata for the conversion listener interface, used to validate handles before
        /// wrapping.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/appsflyer/AppsFlyerConversionListener", typeof (IAppsFlyerConversionListenerInvoker));

        /// <summary>
        /// Interface class handle used only by Validate.
        /// </summary>
        static IntPtr java_class_ref {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// Returns the concrete class of the wrapped object, not the interface class.
        /// </summary>
        protected override IntPtr ThresholdClass {
            get { return class_ref; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Global reference to the wrapped object's runtime class. It is set in the constructor,
        /// used for method ID lookups, and freed in Dispose.
        /// </summary>
        IntPtr class_ref;

        /// <summary>
        /// Hides the inherited GetObject so callers get back the conversion listener interface
        /// type.
        /// </summary>
        public static new IAppsFlyerConversionListener? GetObject (IntPtr handle, JniHandleOwnership transfer)
        {
            return global::Java.Lang.Object.GetObject<IAppsFlyerConversionListener> (handle, transfer);
        }

        /// <summary>
        /// Checked before the base constructor runs, so a handle of the wrong type throws
        /// InvalidCastException naming both the actual and the expected Java types.
        /// </summary>
        static IntPtr Validate (IntPtr handle)
        {
            if (!JNIEnv.IsInstanceOf (handle, java_class_ref))
                throw new InvalidCastException (string.Format ("Unable to convert instance of type '{0}' to type '{1}'.", 
                    JNIEnv.GetClassNameFromInstance (handle), "com.appsflyer.AppsFlyerConversionListener"));
            return handle;
        }

        protected override void Dispose (bool disposing)
        {
            // Frees the class reference once and zeroes it, so repeated Dispose calls are
            // harmless.
            if (this.class_ref != IntPtr.Zero) {
                JNIEnv.DeleteGlobalRef (this.class_ref);
            }
            this.class_ref = IntPtr.Zero;
            base.Dispose (disposing);
        }

    /// <summary>
    /// Promotes the object's class to a global reference so the lazily cached method IDs stay valid
    /// across calls.
    /// </summary>
    public IAppsFlyerConversionListenerInvoker (IntPtr handle, JniHandleOwnership transfer) : base (Validate (handle), transfer)
    {
			IntPtr jniClass = JNIEnv.GetObjectClass (Handle);
            class_ref = JNIEnv.NewGlobalRef (jniClass);
            JNIEnv.DeleteLocalRef (jniClass);
    }

		/// <summary>
		/// Delegate cache for Java calls to onAppOpenAttribution on a managed implementation.
		/// </summary>
		static Delegate? cb_onAppOpenAttribution_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetOnAppOpenAttribution_Ljava_util_Map_Handler ()
		{
			if (cb_onAppOpenAttribution_Ljava_util_Map_ == null)
				cb_onAppOpenAttribution_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAppOpenAttribution_Ljava_util_Map_);
			return cb_onAppOpenAttribution_Ljava_util_Map_;
		}

		/// <summary>
		/// Bridges Java's onAppOpenAttribution to managed code. The Java Map is exposed as a
		/// string-to-string dictionary without taking ownership of the reference.
		/// </summary>
		static void n_OnAppOpenAttribution_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IAppsFlyerConversionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			global::System.Collections.Generic.IDictionary<string, string>? p0 = global::Android.Runtime.JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnAppOpenAttribution (p0);
		}
#pragma warning restore 0169
		
		IntPtr id_onAppOpenAttribution_Ljava_util_Map_;
		/// <summary>
		/// Converts the managed dictionary to a local Java Map reference, calls the Java method,
		/// and then frees that reference.
		/// </summary>
		public unsafe void OnAppOpenAttribution (global::System.Collections.Generic.IDictionary<string, string>? p0)
		{
			if (id_onAppOpenAttribution_Ljava_util_Map_ == IntPtr.Zero)
				id_onAppOpenAttribution_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "onAppOpenAttribution", "(Ljava/util/Map;)V");
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, string>.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onAppOpenAttribution_Ljava_util_Map_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for Java calls to onAttributionFailure.
		/// </summary>
		static Delegate? cb_onAttributionFailure_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnAttributionFailure_Ljava_lang_String_Handler ()
		{
			if (cb_onAttributionFailure_Ljava_lang_String_ == null)
				cb_onAttributionFailure_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnAttributionFailure_Ljava_lang_String_);
			return cb_onAttributionFailure_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridges Java's onAttributionFailure, copying the message string into managed code.
		/// </summary>
		static void n_OnAttributionFailure_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IAppsFlyerConversionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnAttributionFailure (p0);
		}
#pragma warning restore 0169
		
		IntPtr id_onAttributionFailure_Ljava_lang_String_;
		/// <summary>
		/// Calls onAttributionFailure on the wrapped Java object, resolving and caching the method
		/// ID on the first call.
		/// </summary>
		public unsafe void OnAttributionFailure (string? p0)
		{
			if (id_onAttributionFailure_Ljava_lang_String_ == IntPtr.Zero)
				id_onAttributionFailure_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onAttributionFailure", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onAttributionFailure_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for Java calls to onConversionDataFail.
		/// </summary>
		static Delegate? cb_onConversionDataFail_Ljava_lang_String_;
#pragma warning disable 0169
		static Delegate GetOnConversionDataFail_Ljava_lang_String_Handler ()
		{
			if (cb_onConversionDataFail_Ljava_lang_String_ == null)
				cb_onConversionDataFail_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnConversionDataFail_Ljava_lang_String_);
			return cb_onConversionDataFail_Ljava_lang_String_;
		}

		/// <summary>
		/// Bridges Java's onConversionDataFail, copying the message string into managed code.
		/// </summary>
		static void n_OnConversionDataFail_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IAppsFlyerConversionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			string? p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnConversionDataFail (p0);
		}
#pragma warning restore 0169
		
		IntPtr id_onConversionDataFail_Ljava_lang_String_;
		/// <summary>
		/// Calls onConversionDataFail on the wrapped Java object; the converted string's local
		/// reference is freed after the call.
		/// </summary>
		public unsafe void OnConversionDataFail (string? p0)
		{
			if (id_onConversionDataFail_Ljava_lang_String_ == IntPtr.Zero)
				id_onConversionDataFail_Ljava_lang_String_ = JNIEnv.GetMethodID (class_ref, "onConversionDataFail", "(Ljava/lang/String;)V");
			IntPtr native_p0 = JNIEnv.NewString (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onConversionDataFail_Ljava_lang_String_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}

		/// <summary>
		/// Delegate cache for Java calls to onConversionDataSuccess.
		/// </summary>
		static Delegate? cb_onConversionDataSuccess_Ljava_util_Map_;
#pragma warning disable 0169
		static Delegate GetOnConversionDataSuccess_Ljava_util_Map_Handler ()
		{
			if (cb_onConversionDataSuccess_Ljava_util_Map_ == null)
				cb_onConversionDataSuccess_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr>) n_OnConversionDataSuccess_Ljava_util_Map_);
			return cb_onConversionDataSuccess_Ljava_util_Map_;
		}

		static void n_OnConversionDataSuccess_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
		{
			var __this = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.IAppsFlyerConversionListener> (jnienv, native__this, JniHandleOwnership.DoNotTransfer)!;
			// Unlike the attribution map, the values here stay Java objects, so entries of any
			// Java type come through without being converted to strings.
			global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer)!;
			__this.OnConversionDataSuccess (p0);
		}
#pragma warning restore 0169
		
		IntPtr id_onConversionDataSuccess_Ljava_util_Map_;
		/// <summary>
		/// Converts the managed dictionary back to a Java Map with object values, calls the Java
		/// method, and frees the local reference.
		/// </summary>
		public unsafe void OnConversionDataSuccess (global::System.Collections.Generic.IDictionary<string, global::Java.Lang.Object>? p0)
		{
			if (id_onConversionDataSuccess_Ljava_util_Map_ == IntPtr.Zero)
				id_onConversionDataSuccess_Ljava_util_Map_ = JNIEnv.GetMethodID (class_ref, "onConversionDataSuccess", "(Ljava/util/Map;)V");
			IntPtr native_p0 = global::Android.Runtime.JavaDictionary<string, global::Java.Lang.Object>.ToLocalJniHandle (p0);
			JValue* __args = stackalloc JValue [1];
			__args [0] = new JValue (native_p0);
			JNIEnv.CallVoidMethod  (((global::Java.Lang.Object) this).Handle, id_onConversionDataSuccess_Ljava_util_Map_, __args);
			JNIEnv.DeleteLocalRef (native_p0);
		}
        
    }

    /// <summary>
    /// Carries the attribution map from onAppOpenAttribution; P0 may be null.
    /// </summary>
    public class AppOpenAttributionEventArgs : global::System.EventArgs {
        
            
            public AppOpenAttributionEventArgs (global::System.Collections.Generic.IDictionary<string, string>? p0)
            {
                this.p0 = p0;
            }
            
            global::System.Collections.Generic.IDictionary<string, string>? p0;
            public global::System.Collections.Generic.IDictionary<string, string>? P0 {
                get { return p0; }
            }
    }
    /// <summary>
    /// Carries the failure message from onAttributionFailure; P0 may be null.
    /// </summary>
    public class AttributionFailureEventArgs : global::System.EventArgs {
        
            
            public AttributionFailureEventArgs (string? p0)
            {
                this.p0 = p0;
            }
            
            string? p0;
            public string? P0 {
                get { return p0; }
            }
    }
    /// <summary>
    /// Carries the failure message from onConversionDataFail; P0 may be null.
    /// </summary>
    public class ConversionDataFailEventArgs : global::System.EventArgs {
        
            
            public ConversionDataFailEventArgs (string? p0)
            {
                this.p0 = p0;
            }
            
            string? p0;
            public string? P0 {
                get { return p0; }
            }
    }

    #endregion

}
