using MvvmCross.DroidX.RecyclerView;
using AndroidX.RecyclerView.Widget;
using Android.Content;
using Android.Runtime;
using Android.Util;

using RViewAdapter = AndroidX.RecyclerView.Widget.RecyclerView.Adapter;
using FenvaRex.Mobile.Shared.Infrastructure.Helpers;

namespace FenvaRex.Mobile.Droid.Controls.RecyclerViews;

[Register("fenvarex.mobile.droid.controls.CiRecyclerView")]
public class CiRecyclerView : MvxRecyclerView
{
    private static NLog.Logger AnotarLogger = NLog.LogManager.GetLogger("FenvaRex.Mobile.Droid.Controls.RecyclerViews.CiRecyclerView");
    /// <summary>
    /// Used by the runtime when wrapping an existing Java instance.
    /// </summary>
    public CiRecyclerView(IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    public CiRecyclerView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
    }

    public CiRecyclerView(Context context, IAttributeSet attrs, int defStyle) : base(context, attrs, defStyle)
    {
    }

    public CiRecyclerView(
        Context context,
        IAttributeSet attrs,
        int defStyle,
        IMvxRecyclerAdapter adapter) : base(context, attrs, defStyle, adapter)
    {
    }
    
    /// <summary>
    /// A null adapter still clears the current adapter's items and then detaches it.
    /// </summary>
    public override void SetAdapter(RecyclerView.Adapter adapter)
    {
        // Protecting from unnecessary re-assignment during binding when the RecyclerView is being shared between Views
        if (Adapter == adapter)
        {
            // Returning early also keeps the same adapter's ItemsSource from being nulled below.
            return;
        }
        
        if (Adapter != null)
        {
            var message = "Overwriting existing adapter. Clearing ItemsSource as previous adapter is not always disposed immediately and it can cause memory leak or crash with ObjectDisposedException if binding is still active for previous adapter.";
            AnotarLogger.Warn("Method: 'Void SetAdapter(Adapter)'. Line: ~43. " + message);
            // Must run before base.SetAdapter, while Adapter still refers to the old adapter;
            // after that call it refers to the new one.
            Adapter.ItemsSource = null;
        }

        base.SetAdapter(adapter);
    }

    /// <summary>
    /// Synchronizes the RV values to the adapter's properties, this can be [OverwritePropertiesFromExistingAdapter = false] for an
    /// adapter that already has the proper property values, or to be overwritten [OverwritePropertiesFromExistingAdapter = true] by the
    /// adapter values
    /// </summary>
    /// <param name="adapter">which adapter to assign to this RV</param>
    /// <param name="overwritePropertiesFromExistingAdapter">weather to use the adapter properties or the RV properties</param>
    public virtual void SetAdapter(IMvxRecyclerAdapter adapter, bool overwritePropertiesFromExistingAdapter)
    {
        if (overwritePropertiesFromExistingAdapter)
        {
            Adapter = adapter;
        }
        else
        {
            // The as cast gives null for an adapter that is not a RecyclerView.Adapter, which
            // clears the current adapter's items and detaches it.
            SetAdapter(adapter as RViewAdapter);
        }
    }
}
