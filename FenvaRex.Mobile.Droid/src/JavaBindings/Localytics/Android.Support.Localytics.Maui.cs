/*
 * Managed peer for a Java fragment class, reached through JNI. The public constructor creates the
 * Java object when no peer handle exists yet. Campaign calls the Java getCampaign getter, and
 * NewInstance calls the static Java factory and wraps its result. All method lookups go through
 * _members, which binds to the Java class named there.
 */
using System;
using Android.Runtime;
using Java.Interop;

namespace FenvaRex.Mobile.Droid.JavaBindings.Localytics
{
	[global::Android.Runtime.Register (@"com/localytics/androidx/CiInboxDetailFragment", DoNotGenerateAcw=true)]
	public class CiInboxDetailFragment : global::AndroidX.Fragment.App.Fragment {
		[global::Android.Runtime.Register (".ctor", "()V", "")]
		public unsafe CiInboxDetailFragment () : base (IntPtr.Zero, JniHandleOwnership.DoNotTransfer)
		{
			// A handle that is already present means the Java object exists, so no second one is
			// created.
			if (Handle != IntPtr.Zero)
				return;

			// Passes the runtime type so that a subclass resolves its own Java class.
			// TransferLocalRef hands the local reference to this peer, and FinishCreateInstance
			// then runs the Java no-argument constructor.
			SetHandle (
				_members.InstanceMethods.StartCreateInstance (@"()V", GetType (), null).Handle,
				JniHandleOwnership.TransferLocalRef);
			_members.InstanceMethods.FinishCreateInstance (@"()V", this, null);
		}

		/// <summary>
		/// Used by the runtime to wrap an existing Java object without creating a new one.
		/// </summary>
		internal CiInboxDetailFragment (IntPtr javaReference, JniHandleOwnership transfer) : base (javaReference, transfer)
		{
		}

		public unsafe global::LocalyticsMaui.Android.InboxCampaign? Campaign {
			[global::Android.Runtime.Register ("getCampaign", "()Lcom/localytics/androidx/InboxCampaign;", "")]
			get {
				return global::Java.Lang.Object.GetObject<global::LocalyticsMaui.Android.InboxCampaign> (_members.InstanceMethods.InvokeAbstractObjectMethod ("getCampaign.()Lcom/localytics/androidx/InboxCampaign;", this, null).Handle, JniHandleOwnership.TransferLocalRef);
			}
		}

		[global::Android.Runtime.Register ("newInstance", "(Lcom/localytics/androidx/InboxCampaign;)Lcom/localytics/androidx/InboxDetailSupportFragment;", "")]
		public static unsafe global::FenvaRex.Mobile.Droid.JavaBindings.Localytics.CiInboxDetailFragment? NewInstance (global::LocalyticsMaui.Android.InboxCampaign? p0)
		{
			const string __id = "newInstance.(Lcom/localytics/androidx/InboxCampaign;)Lcom/localytics/androidx/InboxDetailSupportFragment;";
			var __args = stackalloc JniArgumentValue [1];
			// A null campaign is passed to Java as a null reference.
			__args [0] = new JniArgumentValue ((p0 == null) ? IntPtr.Zero : ((global::Java.Lang.Object) p0).Handle);
			var __rm = _members.StaticMethods.InvokeObjectMethod (__id, __args);

			global::FenvaRex.Mobile.Droid.JavaBindings.Localytics.CiInboxDetailFragment? __retVal = global::Java.Lang.Object.GetObject<global::FenvaRex.Mobile.Droid.JavaBindings.Localytics.CiInboxDetailFragment> (__rm.Handle, JniHandleOwnership.TransferLocalRef);
			// Keeps p0 from being collected before the JNI call has finished using its handle.
			GC.KeepAlive (p0);
			return __retVal;
		}

		internal static IntPtr class_ref {
			get { return _members.JniPeerType.PeerReference.Handle; }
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

		static readonly JniPeerMembers _members = new XAPeerMembers ("com/localytics/androidx/InboxDetailSupportFragment", typeof (CiInboxDetailFragment));
	}
}
