/*
 * Wraps a Java LinkGenerator object so that managed code can configure it and obtain a link
 * through JNI. Each setter turns its string arguments into JNI local references, calls the Java
 * method through the shared _members table by name and signature, deletes those references, and
 * wraps the Java object that comes back as a LinkGenerator, so calls can be chained. The getters
 * and GenerateLink read Java strings or a Java Map back into managed values. In the other
 * direction, the static n_ callbacks let Java reach managed overrides in subclasses; each is
 * wrapped once, on first request, by the Get...Handler method named in its Register attribute. An
 * instance needs a Java peer before any member is used, and it gets one from either the public
 * constructor or the protected handle constructor.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace Com.Appsflyer.Share
{
    [global::Android.Runtime.Register("com/appsflyer/share/LinkGenerator", DoNotGenerateAcw = true)]
    public class LinkGenerator : global::Java.Lang.Object
    {
        /// <summary>
        /// Handle of the Java class object, taken from the shared _members table, so every instance
        /// reports the same value.
        /// </summary>
        internal static new nint class_ref {
            get {
                return _members.JniPeerType.PeerReference.Handle;
            }
        }

        /// <summary>
        /// Gives the Java.Lang.Object base this class's member table, so every JNI lookup made
        /// through the base resolves against com/appsflyer/share/LinkGenerator and not against a
        /// parent class.
        /// </summary>
        public override global::Java.Interop.JniPeerMembers JniPeerMembers {
            get { return _members; }
        }

        /// <summary>
        /// ThresholdClass and ThresholdType report the Java class and the managed type that this
        /// wrapper binds, both read from the same _members table.
        /// </summary>
        protected override nint ThresholdClass {
            get { return _members.JniPeerType.PeerReference.Handle; }
        }

        protected override global::System.Type ThresholdType {
            get { return _members.ManagedPeerType; }
        }

        /// <summary>
        /// Wraps a Java instance that already exists instead of creating one. transfer says whether
        /// the wrapper takes over javaReference or leaves it with the caller. GetObject uses this
        /// constructor when it needs a managed LinkGenerator for a handle that Java returned.
        /// </summary>
        protected LinkGenerator (IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base (javaReference, transfer)
        {
        }

        /// <summary>
        /// Creates a new Java object through its one-string constructor. The base is given
        /// IntPtr.Zero, so no peer exists when this body starts.
        /// </summary>
        [global::Android.Runtime.Register (".ctor", "(Ljava/lang/String;)V", "")]
        public unsafe LinkGenerator (string p0) : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
        {
            // A non-zero Handle means a peer was attached before this body ran, for example when
            // Java created the object and is activating its managed side. Creating a second Java
            // instance here would leave that one unused.
            if (Handle != IntPtr.Zero)
                return;

            // The managed string becomes a JNI local reference, which the finally block deletes
            // whether or not creation throws.
            var p0_ = JNIEnv.NewString (p0);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0_);
                // StartCreateInstance and FinishCreateInstance together create the object and run
                // the Java constructor, and they must run in this order with SetHandle between
                // them. Passing GetType() lets a managed subclass be created as its own Java class
                // instead of plain LinkGenerator.
                var __r = _members.InstanceMethods.StartCreateInstance ("(Ljava/lang/String;)V", GetType (), __args);
                // The wrapper takes over the local reference that StartCreateInstance returned, so
                // Handle is set before FinishCreateInstance uses this.
                SetHandle (__r.Handle, JniHandleOwnership.TransferLocalRef);
                _members.InstanceMethods.FinishCreateInstance ("(Ljava/lang/String;)V", this, __args);
            } finally {
                JNIEnv.DeleteLocalRef (p0_);
            }
        }

        /// <summary>
        /// Cached delegate for Java calls to getCampaign. It stays null until GetGetCampaignHandler
        /// first runs, and after that the same delegate is reused.
        /// </summary>
        static Delegate cb_getCampaign;
#pragma warning disable 0169
        /// <summary>
        /// Campaign's Register attribute names this method as its connector. The runtime calls it
        /// while registering native methods for a Java subclass, and it builds the delegate only
        /// once through JNINativeWrapper.CreateDelegate around n_GetCampaign.
        /// </summary>
        static Delegate GetGetCampaignHandler ()
        {
            if (cb_getCampaign == null)
                cb_getCampaign = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetCampaign);
            return cb_getCampaign;
        }

        /// <summary>
        /// Runs when Java calls getCampaign on an object whose managed type takes part in
        /// registration. It finds the managed peer for native__this without taking ownership of the
        /// caller's reference, reads Campaign (an override if there is one), and returns a new Java
        /// string as a local reference owned by the JNI caller.
        /// </summary>
        static IntPtr n_GetCampaign (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.Campaign);
        }
#pragma warning restore 0169

        /// <summary>
        /// Reads getCampaign from the Java object on every access; nothing is cached on the managed
        /// side.
        /// </summary>
        public virtual unsafe string Campaign {
            [global::Android.Runtime.Register ("getCampaign", "()Ljava/lang/String;", "GetGetCampaignHandler")]
            get {
                const string __id = "getCampaign.()Ljava/lang/String;";
            try {
                // InvokeVirtualObjectMethod looks up the method id by the name-and-signature key
                // in __id and keeps it in _members for later calls. When this is a managed
                // subclass, it calls the Java implementation non-virtually, so a base.Campaign
                // inside an override does not go back through n_GetCampaign and recurse.
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // TransferLocalRef lets GetString delete the returned local reference once the
                // characters have been copied into a managed string.
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
            }
        }

        /// <summary>
        /// Delegate cache for getChannel, filled on the first call to GetGetChannelHandler.
        /// </summary>
        static Delegate cb_getChannel;
#pragma warning disable 0169
        /// <summary>
        /// Connector named in Channel's Register attribute. It creates the wrapper around
        /// n_GetChannel once and then returns the cached copy.
        /// </summary>
        static Delegate GetGetChannelHandler ()
        {
            if (cb_getChannel == null)
                cb_getChannel = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetChannel);
            return cb_getChannel;
        }

        /// <summary>
        /// Java-to-managed path for getChannel. The caller's reference is borrowed, not owned, and
        /// the managed Channel value goes back as a fresh local Java string.
        /// </summary>
        static IntPtr n_GetChannel (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.Channel);
        }
#pragma warning restore 0169

        /// <summary>
        /// Channel makes a JNI call to getChannel on every read and copies the result into a
        /// managed string.
        /// </summary>
        public virtual unsafe string Channel {
            [global::Android.Runtime.Register ("getChannel", "()Ljava/lang/String;", "GetGetChannelHandler")]
            get {
                const string __id = "getChannel.()Ljava/lang/String;";
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
            }
        }

        /// <summary>
        /// Delegate cache for getMediaSource, null until the connector first runs.
        /// </summary>
        static Delegate cb_getMediaSource;
#pragma warning disable 0169
        /// <summary>
        /// Connector for MediaSource, following the same lazy, create-once pattern as the other
        /// Get...Handler methods.
        /// </summary>
        static Delegate GetGetMediaSourceHandler ()
        {
            if (cb_getMediaSource == null)
                cb_getMediaSource = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetMediaSource);
            return cb_getMediaSource;
        }

        /// <summary>
        /// Runs when Java calls getMediaSource. It returns the managed MediaSource value to Java as
        /// a new local string reference.
        /// </summary>
        static IntPtr n_GetMediaSource (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JNIEnv.NewString (__this.MediaSource);
        }
#pragma warning restore 0169

        /// <summary>
        /// MediaSource reads getMediaSource from the Java object through JNI each time it is
        /// accessed.
        /// </summary>
        public virtual unsafe string MediaSource {
            [global::Android.Runtime.Register ("getMediaSource", "()Ljava/lang/String;", "GetGetMediaSourceHandler")]
            get {
                const string __id = "getMediaSource.()Ljava/lang/String;";
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
            }
        }

        /// <summary>
        /// Delegate cache for getParameters.
        /// </summary>
        static Delegate cb_getParameters;
#pragma warning disable 0169
        /// <summary>
        /// Wraps n_GetParameters once, when the runtime asks for the getParameters connector.
        /// </summary>
        static Delegate GetGetParametersHandler ()
        {
            if (cb_getParameters == null)
                cb_getParameters = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GetParameters);
            return cb_getParameters;
        }

        /// <summary>
        /// Converts the managed Parameters dictionary into a local reference to a Java Map, which
        /// is what the Java caller expects from getParameters.
        /// </summary>
        static IntPtr n_GetParameters (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            return JavaDictionary<string, string>.ToLocalJniHandle (__this.Parameters);
        }
#pragma warning restore 0169

        /// <summary>
        /// Exposes the Java Map from getParameters as an IDictionary of string keys and string
        /// values.
        /// </summary>
        public virtual unsafe global::System.Collections.Generic.IDictionary<string, string> Parameters {
            [global::Android.Runtime.Register ("getParameters", "()Ljava/util/Map;", "GetGetParametersHandler")]
            get {
                const string __id = "getParameters.()Ljava/util/Map;";
            try {
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
                // FromJniHandle takes over the returned local reference, and the dictionary it
                // returns is backed by that Java map object and is not a managed copy.
                return JavaDictionary<string, string>.FromJniHandle (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
            }
            }
        }

        /// <summary>
        /// Delegate cache for addParameter with two string arguments.
        /// </summary>
        static Delegate cb_addParameter_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Connector for AddParameter. The Func has five IntPtr types: the JNI environment, the
        /// object, the two string arguments, and the returned reference.
        /// </summary>
        static Delegate GetAddParameter_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_addParameter_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_addParameter_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_AddParameter_Ljava_lang_String_Ljava_lang_String_);
            return cb_addParameter_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed path for addParameter. Both strings are read without taking over the
        /// caller's references, the managed AddParameter runs, and the LinkGenerator it returns
        /// goes back to Java as a local reference to its Java object.
        /// </summary>
        static IntPtr n_AddParameter_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            var p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            var __ret = __this.AddParameter (p0, p1);
            return JNIEnv.ToLocalJniHandle (__ret);
        }
#pragma warning restore 0169

        /// <summary>
        /// Passes p0 and p1, in that order, to Java addParameter and returns a wrapper for the Java
        /// object that the method returns, so calls can be chained.
        /// </summary>
        [global::Android.Runtime.Register ("addParameter", "(Ljava/lang/String;Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;", "GetAddParameter_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Appsflyer.Share.LinkGenerator AddParameter (string p0, string p1)
        {
            const string __id = "addParameter.(Ljava/lang/String;Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;";
            // Both arguments become local references before the try block, and the finally block
            // deletes both.
            var p0_ = JNIEnv.NewString (p0);
            var p1_ = JNIEnv.NewString (p1);
            try {
                // The argument array lives on the stack and is valid only for this call. Its order
                // must match the two String slots in the signature.
                var __args = stackalloc JniArgumentValue [2];
                __args [0] = new JniArgumentValue (p0_);
                __args [1] = new JniArgumentValue (p1_);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // GetObject reuses a registered managed peer for the returned Java object if one
                // exists, and otherwise wraps the object with the protected constructor. In both
                // cases it takes over the local reference.
                return global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (p0_);
                JNIEnv.DeleteLocalRef (p1_);
            }
        }

        /// <summary>
        /// Delegate cache for addParameters, which takes a Java Map.
        /// </summary>
        static Delegate cb_addParameters_Ljava_util_Map_;
#pragma warning disable 0169
        /// <summary>
        /// Connector for AddParameters, built once from n_AddParameters_Ljava_util_Map_.
        /// </summary>
        static Delegate GetAddParameters_Ljava_util_Map_Handler ()
        {
            if (cb_addParameters_Ljava_util_Map_ == null)
                cb_addParameters_Ljava_util_Map_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_AddParameters_Ljava_util_Map_);
            return cb_addParameters_Ljava_util_Map_;
        }

        /// <summary>
        /// Wraps the incoming Java Map as a string-to-string dictionary without taking over the
        /// caller's reference, then passes it to the managed AddParameters and returns that
        /// method's result to Java.
        /// </summary>
        static IntPtr n_AddParameters_Ljava_util_Map_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JavaDictionary<string, string>.FromJniHandle (native_p0, JniHandleOwnership.DoNotTransfer);
            var __ret = __this.AddParameters (p0);
            return JNIEnv.ToLocalJniHandle (__ret);
        }
#pragma warning restore 0169

        /// <summary>
        /// Hands a whole dictionary to Java addParameters in one call and returns the wrapper for
        /// the Java result.
        /// </summary>
        [global::Android.Runtime.Register ("addParameters", "(Ljava/util/Map;)Lcom/appsflyer/share/LinkGenerator;", "GetAddParameters_Ljava_util_Map_Handler")]
        public virtual unsafe global::Com.Appsflyer.Share.LinkGenerator AddParameters (global::System.Collections.Generic.IDictionary<string, string> p0)
        {
            const string __id = "addParameters.(Ljava/util/Map;)Lcom/appsflyer/share/LinkGenerator;";
            // ToLocalJniHandle gives a local reference to a Java map that holds the dictionary's
            // entries. The finally block deletes it after the call.
            var p0_ = JavaDictionary<string, string>.ToLocalJniHandle (p0);
            global::Com.Appsflyer.Share.LinkGenerator __return;
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0_);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                // The result is stored in __return instead of returned here, so that GC.KeepAlive
                // can run after the finally block.
                __return = global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (p0_);
            }
            // Keeps p0 reachable until the Java call has returned, so a dictionary that wraps a
            // Java map cannot be collected, releasing that map, while Java is still reading it.
            GC.KeepAlive (p0);
            return __return;
        }

        /// <summary>
        /// Delegate cache for generateLink with no arguments.
        /// </summary>
        static Delegate cb_generateLink;
#pragma warning disable 0169
        /// <summary>
        /// Connector for the no-argument GenerateLink. It creates the delegate around
        /// n_GenerateLink on first use.
        /// </summary>
        static Delegate GetGenerateLinkHandler ()
        {
            if (cb_generateLink == null)
                cb_generateLink = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr>) n_GenerateLink);
            return cb_generateLink;
        }

        /// <summary>
        /// Runs when Java calls generateLink(). It calls the managed GenerateLink, which may be
        /// overridden, and returns its string to Java as a new local reference.
        /// </summary>
        static IntPtr n_GenerateLink (IntPtr jnienv, IntPtr native__this)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var __ret = __this.GenerateLink ();
            return JNIEnv.NewString (__ret);
        }
#pragma warning restore 0169

        /// <summary>
        /// Returns the string that Java generateLink() produces for this object.
        /// </summary>
        [global::Android.Runtime.Register ("generateLink", "()Ljava/lang/String;", "GetGenerateLinkHandler")]
        public virtual unsafe string GenerateLink ()
        {
            const string __id = "generateLink.()Ljava/lang/String;";
            // This overload creates no argument references, so no try or finally block is needed,
            // and TransferLocalRef frees the result reference after it is copied.
            var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, null);
            return JNIEnv.GetString (__rm.Handle, JniHandleOwnership.TransferLocalRef);
        }

        /// <summary>
        /// Delegate cache for the generateLink overload that takes a Context and a
        /// CreateOneLinkHttpTask$ResponseListener.
        /// </summary>
        static Delegate cb_generateLink_Landroid_content_Context_Lcom_appsflyer_CreateOneLinkHttpTask_ResponseListener_;
#pragma warning disable 0169
        /// <summary>
        /// Uses Action instead of Func because the Java method returns void, so the callback hands
        /// nothing back to Java.
        /// </summary>
        static Delegate GetGenerateLink_Landroid_content_Context_Lcom_appsflyer_CreateOneLinkHttpTask_ResponseListener_Handler ()
        {
            if (cb_generateLink_Landroid_content_Context_Lcom_appsflyer_CreateOneLinkHttpTask_ResponseListener_ == null)
                cb_generateLink_Landroid_content_Context_Lcom_appsflyer_CreateOneLinkHttpTask_ResponseListener_ = JNINativeWrapper.CreateDelegate ((Action<IntPtr, IntPtr, IntPtr, IntPtr>) n_GenerateLink_Landroid_content_Context_Lcom_appsflyer_CreateOneLinkHttpTask_ResponseListener_);
            return cb_generateLink_Landroid_content_Context_Lcom_appsflyer_CreateOneLinkHttpTask_ResponseListener_;
        }

        /// <summary>
        /// Wraps both incoming handles as managed objects (an Android Context and an
        /// IResponseListener) without taking ownership, then calls the managed overload.
        /// </summary>
        static void n_GenerateLink_Landroid_content_Context_Lcom_appsflyer_CreateOneLinkHttpTask_ResponseListener_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = global::Java.Lang.Object.GetObject<Android.Content.Context> (native_p0, JniHandleOwnership.DoNotTransfer);
            var p1 = global::Java.Lang.Object.GetObject<global::Com.Appsflyer.CreateOneLinkHttpTask.IResponseListener> (native_p1, JniHandleOwnership.DoNotTransfer);
            __this.GenerateLink (p0, p1);
        }
#pragma warning restore 0169

        /// <summary>
        /// Passes a Context and a listener to Java generateLink. This overload returns nothing to
        /// the managed caller.
        /// </summary>
        [global::Android.Runtime.Register ("generateLink", "(Landroid/content/Context;Lcom/appsflyer/CreateOneLinkHttpTask$ResponseListener;)V", "GetGenerateLink_Landroid_content_Context_Lcom_appsflyer_CreateOneLinkHttpTask_ResponseListener_Handler")]
        public virtual unsafe void GenerateLink (global::Android.Content.Context p0, global::Com.Appsflyer.CreateOneLinkHttpTask.IResponseListener p1)
        {
            const string __id = "generateLink.(Landroid/content/Context;Lcom/appsflyer/CreateOneLinkHttpTask$ResponseListener;)V";
            var __args = stackalloc JniArgumentValue [2];
            // A null argument becomes IntPtr.Zero, so Java receives null. Otherwise the existing
            // handles are passed as they are, and since no new references are created, none need
            // deleting. An IResponseListener that does not derive from Java.Lang.Object throws
            // InvalidCastException at the cast.
            __args [0] = new JniArgumentValue (p0 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
            __args [1] = new JniArgumentValue (p1 == null ? IntPtr.Zero : ((global::Java.Lang.Object) p1).Handle);
            _members.InstanceMethods.InvokeVirtualVoidMethod (__id, this, __args);
            // The handles were read out as raw values, so these calls keep p0 and p1 reachable
            // until Java returns. Without them, a wrapper could be finalized and its reference
            // released during the call.
            GC.KeepAlive (p0);
            GC.KeepAlive (p1);
        }

        /// <summary>
        /// Delegate cache for setBaseDeeplink.
        /// </summary>
        static Delegate cb_setBaseDeeplink_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Connector for SetBaseDeeplink. It creates the delegate once and returns the cached copy
        /// afterwards.
        /// </summary>
        static Delegate GetSetBaseDeeplink_Ljava_lang_String_Handler ()
        {
            if (cb_setBaseDeeplink_Ljava_lang_String_ == null)
                cb_setBaseDeeplink_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBaseDeeplink_Ljava_lang_String_);
            return cb_setBaseDeeplink_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed path for setBaseDeeplink. It borrows the string reference, calls the
        /// managed setter, and returns its LinkGenerator result to Java as a local reference.
        /// </summary>
        static IntPtr n_SetBaseDeeplink_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            var __ret = __this.SetBaseDeeplink (p0);
            return JNIEnv.ToLocalJniHandle (__ret);
        }
#pragma warning restore 0169

        /// <summary>
        /// Sends one string to Java setBaseDeeplink and wraps the Java object that comes back, so
        /// the call can be chained.
        /// </summary>
        [global::Android.Runtime.Register ("setBaseDeeplink", "(Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;", "GetSetBaseDeeplink_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Appsflyer.Share.LinkGenerator SetBaseDeeplink (string p0)
        {
            const string __id = "setBaseDeeplink.(Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;";
            var p0_ = JNIEnv.NewString (p0);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0_);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (p0_);
            }
        }

        /// <summary>
        /// Delegate cache for setBaseURL, which takes three strings.
        /// </summary>
        static Delegate cb_setBaseURL_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Connector for SetBaseURL. Its Func carries the environment, the object, the three string
        /// handles, and the returned reference.
        /// </summary>
        static Delegate GetSetBaseURL_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler ()
        {
            if (cb_setBaseURL_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ == null)
                cb_setBaseURL_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr, IntPtr, IntPtr>) n_SetBaseURL_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_);
            return cb_setBaseURL_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_;
        }

        /// <summary>
        /// Reads all three strings from borrowed references before calling the managed SetBaseURL.
        /// </summary>
        static IntPtr n_SetBaseURL_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0, IntPtr native_p1, IntPtr native_p2)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            var p1 = JNIEnv.GetString (native_p1, JniHandleOwnership.DoNotTransfer);
            var p2 = JNIEnv.GetString (native_p2, JniHandleOwnership.DoNotTransfer);
            var __ret = __this.SetBaseURL (p0, p1, p2);
            return JNIEnv.ToLocalJniHandle (__ret);
        }
#pragma warning restore 0169

        /// <summary>
        /// Passes p0, p1 and p2, in that order, to Java setBaseURL and returns the wrapped result
        /// for chaining.
        /// </summary>
        [global::Android.Runtime.Register ("setBaseURL", "(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;", "GetSetBaseURL_Ljava_lang_String_Ljava_lang_String_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Appsflyer.Share.LinkGenerator SetBaseURL (string p0, string p1, string p2)
        {
            const string __id = "setBaseURL.(Ljava/lang/String;Ljava/lang/String;Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;";
            // All three local references are created before the try block, and the finally block
            // deletes all three after the call.
            var p0_ = JNIEnv.NewString (p0);
            var p1_ = JNIEnv.NewString (p1);
            var p2_ = JNIEnv.NewString (p2);
            try {
                var __args = stackalloc JniArgumentValue [3];
                __args [0] = new JniArgumentValue (p0_);
                __args [1] = new JniArgumentValue (p1_);
                __args [2] = new JniArgumentValue (p2_);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (p0_);
                JNIEnv.DeleteLocalRef (p1_);
                JNIEnv.DeleteLocalRef (p2_);
            }
        }

        /// <summary>
        /// Delegate cache for setCampaign.
        /// </summary>
        static Delegate cb_setCampaign_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Connector for SetCampaign, built on first request from the runtime.
        /// </summary>
        static Delegate GetSetCampaign_Ljava_lang_String_Handler ()
        {
            if (cb_setCampaign_Ljava_lang_String_ == null)
                cb_setCampaign_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetCampaign_Ljava_lang_String_);
            return cb_setCampaign_Ljava_lang_String_;
        }

        /// <summary>
        /// Runs when Java calls setCampaign. It passes the borrowed string to the managed setter
        /// and returns the resulting LinkGenerator to Java.
        /// </summary>
        static IntPtr n_SetCampaign_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            var __ret = __this.SetCampaign (p0);
            return JNIEnv.ToLocalJniHandle (__ret);
        }
#pragma warning restore 0169

        /// <summary>
        /// Passes one string to Java setCampaign, deletes the argument reference afterwards, and
        /// returns a wrapper for the Java result.
        /// </summary>
        [global::Android.Runtime.Register ("setCampaign", "(Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;", "GetSetCampaign_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Appsflyer.Share.LinkGenerator SetCampaign (string p0)
        {
            const string __id = "setCampaign.(Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;";
            var p0_ = JNIEnv.NewString (p0);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0_);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (p0_);
            }
        }

        /// <summary>
        /// Delegate cache for setChannel.
        /// </summary>
        static Delegate cb_setChannel_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Connector for SetChannel, using the same lazy creation as the other setters.
        /// </summary>
        static Delegate GetSetChannel_Ljava_lang_String_Handler ()
        {
            if (cb_setChannel_Ljava_lang_String_ == null)
                cb_setChannel_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetChannel_Ljava_lang_String_);
            return cb_setChannel_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed path for setChannel, returning the managed result as a local reference.
        /// </summary>
        static IntPtr n_SetChannel_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            var __ret = __this.SetChannel (p0);
            return JNIEnv.ToLocalJniHandle (__ret);
        }
#pragma warning restore 0169

        /// <summary>
        /// Sends a string to Java setChannel and returns the wrapped LinkGenerator that Java gives
        /// back.
        /// </summary>
        [global::Android.Runtime.Register ("setChannel", "(Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;", "GetSetChannel_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Appsflyer.Share.LinkGenerator SetChannel (string p0)
        {
            const string __id = "setChannel.(Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;";
            var p0_ = JNIEnv.NewString (p0);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0_);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (p0_);
            }
        }

        /// <summary>
        /// Delegate cache for setDeeplinkPath.
        /// </summary>
        static Delegate cb_setDeeplinkPath_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Connector for SetDeeplinkPath, created once and then reused.
        /// </summary>
        static Delegate GetSetDeeplinkPath_Ljava_lang_String_Handler ()
        {
            if (cb_setDeeplinkPath_Ljava_lang_String_ == null)
                cb_setDeeplinkPath_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetDeeplinkPath_Ljava_lang_String_);
            return cb_setDeeplinkPath_Ljava_lang_String_;
        }

        /// <summary>
        /// Runs when Java calls setDeeplinkPath. It borrows the string argument and returns the
        /// managed result to Java.
        /// </summary>
        static IntPtr n_SetDeeplinkPath_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            var __ret = __this.SetDeeplinkPath (p0);
            return JNIEnv.ToLocalJniHandle (__ret);
        }
#pragma warning restore 0169

        /// <summary>
        /// Calls Java setDeeplinkPath with one string and wraps its returned object.
        /// </summary>
        [global::Android.Runtime.Register ("setDeeplinkPath", "(Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;", "GetSetDeeplinkPath_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Appsflyer.Share.LinkGenerator SetDeeplinkPath (string p0)
        {
            const string __id = "setDeeplinkPath.(Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;";
            var p0_ = JNIEnv.NewString (p0);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0_);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (p0_);
            }
        }

        /// <summary>
        /// Delegate cache for setReferrerCustomerId.
        /// </summary>
        static Delegate cb_setReferrerCustomerId_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Connector for SetReferrerCustomerId, built lazily like the other connectors.
        /// </summary>
        static Delegate GetSetReferrerCustomerId_Ljava_lang_String_Handler ()
        {
            if (cb_setReferrerCustomerId_Ljava_lang_String_ == null)
                cb_setReferrerCustomerId_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetReferrerCustomerId_Ljava_lang_String_);
            return cb_setReferrerCustomerId_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed path for setReferrerCustomerId, returning the managed setter's result to
        /// Java.
        /// </summary>
        static IntPtr n_SetReferrerCustomerId_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            var __ret = __this.SetReferrerCustomerId (p0);
            return JNIEnv.ToLocalJniHandle (__ret);
        }
#pragma warning restore 0169

        /// <summary>
        /// Passes one string to Java setReferrerCustomerId and returns the wrapped result for
        /// chaining.
        /// </summary>
        [global::Android.Runtime.Register ("setReferrerCustomerId", "(Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;", "GetSetReferrerCustomerId_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Appsflyer.Share.LinkGenerator SetReferrerCustomerId (string p0)
        {
            const string __id = "setReferrerCustomerId.(Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;";
            var p0_ = JNIEnv.NewString (p0);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0_);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (p0_);
            }
        }

        /// <summary>
        /// Delegate cache for setReferrerImageURL.
        /// </summary>
        static Delegate cb_setReferrerImageURL_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Connector for SetReferrerImageURL, created on first request.
        /// </summary>
        static Delegate GetSetReferrerImageURL_Ljava_lang_String_Handler ()
        {
            if (cb_setReferrerImageURL_Ljava_lang_String_ == null)
                cb_setReferrerImageURL_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetReferrerImageURL_Ljava_lang_String_);
            return cb_setReferrerImageURL_Ljava_lang_String_;
        }

        /// <summary>
        /// Runs when Java calls setReferrerImageURL. The string reference is borrowed and is not
        /// deleted here.
        /// </summary>
        static IntPtr n_SetReferrerImageURL_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            var __ret = __this.SetReferrerImageURL (p0);
            return JNIEnv.ToLocalJniHandle (__ret);
        }
#pragma warning restore 0169

        /// <summary>
        /// Calls Java setReferrerImageURL with one string and wraps the Java object it returns.
        /// </summary>
        [global::Android.Runtime.Register ("setReferrerImageURL", "(Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;", "GetSetReferrerImageURL_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Appsflyer.Share.LinkGenerator SetReferrerImageURL (string p0)
        {
            const string __id = "setReferrerImageURL.(Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;";
            var p0_ = JNIEnv.NewString (p0);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0_);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (p0_);
            }
        }

        /// <summary>
        /// Delegate cache for setReferrerName.
        /// </summary>
        static Delegate cb_setReferrerName_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Connector for SetReferrerName, built once by JNINativeWrapper.
        /// </summary>
        static Delegate GetSetReferrerName_Ljava_lang_String_Handler ()
        {
            if (cb_setReferrerName_Ljava_lang_String_ == null)
                cb_setReferrerName_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetReferrerName_Ljava_lang_String_);
            return cb_setReferrerName_Ljava_lang_String_;
        }

        /// <summary>
        /// Java-to-managed path for setReferrerName. It calls the managed setter and returns a
        /// local reference to its result.
        /// </summary>
        static IntPtr n_SetReferrerName_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            var __ret = __this.SetReferrerName (p0);
            return JNIEnv.ToLocalJniHandle (__ret);
        }
#pragma warning restore 0169

        /// <summary>
        /// Sends one string to Java setReferrerName and returns the wrapped result.
        /// </summary>
        [global::Android.Runtime.Register ("setReferrerName", "(Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;", "GetSetReferrerName_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Appsflyer.Share.LinkGenerator SetReferrerName (string p0)
        {
            const string __id = "setReferrerName.(Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;";
            var p0_ = JNIEnv.NewString (p0);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0_);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (p0_);
            }
        }

        /// <summary>
        /// Delegate cache for setReferrerUID.
        /// </summary>
        static Delegate cb_setReferrerUID_Ljava_lang_String_;
#pragma warning disable 0169
        /// <summary>
        /// Connector for SetReferrerUID, created lazily and then reused.
        /// </summary>
        static Delegate GetSetReferrerUID_Ljava_lang_String_Handler ()
        {
            if (cb_setReferrerUID_Ljava_lang_String_ == null)
                cb_setReferrerUID_Ljava_lang_String_ = JNINativeWrapper.CreateDelegate ((Func<IntPtr, IntPtr, IntPtr, IntPtr>) n_SetReferrerUID_Ljava_lang_String_);
            return cb_setReferrerUID_Ljava_lang_String_;
        }

        /// <summary>
        /// Runs when Java calls setReferrerUID, passing the borrowed string to the managed setter.
        /// </summary>
        static IntPtr n_SetReferrerUID_Ljava_lang_String_ (IntPtr jnienv, IntPtr native__this, IntPtr native_p0)
        {
            var __this = global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (jnienv, native__this, JniHandleOwnership.DoNotTransfer);
            var p0 = JNIEnv.GetString (native_p0, JniHandleOwnership.DoNotTransfer);
            var __ret = __this.SetReferrerUID (p0);
            return JNIEnv.ToLocalJniHandle (__ret);
        }
#pragma warning restore 0169

        /// <summary>
        /// Calls Java setReferrerUID with one string, deletes the argument reference in the finally
        /// block, and returns the wrapper for chaining.
        /// </summary>
        [global::Android.Runtime.Register ("setReferrerUID", "(Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;", "GetSetReferrerUID_Ljava_lang_String_Handler")]
        public virtual unsafe global::Com.Appsflyer.Share.LinkGenerator SetReferrerUID (string p0)
        {
            const string __id = "setReferrerUID.(Ljava/lang/String;)Lcom/appsflyer/share/LinkGenerator;";
            var p0_ = JNIEnv.NewString (p0);
            try {
                var __args = stackalloc JniArgumentValue [1];
                __args [0] = new JniArgumentValue (p0_);
                var __rm = _members.InstanceMethods.InvokeVirtualObjectMethod (__id, this, __args);
                return global::Java.Lang.Object.GetObject<Com.Appsflyer.Share.LinkGenerator> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
            } finally {
                JNIEnv.DeleteLocalRef (p0_);
            }
        }

        /// <summary>
        /// Static member table keyed by the Java class name and this managed type. Every JNI lookup
        /// in the class goes through it, and it keeps method ids after their first use. Although it
        /// is declared last, its initializer runs before any member reads it.
        /// </summary>
        internal static readonly JniPeerMembers _members = new XAPeerMembers ("com/appsflyer/share/LinkGenerator", typeof (LinkGenerator));
    }
}
