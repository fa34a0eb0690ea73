/*
 * Rows in a RecyclerView are given a PerformanceDiagnosticResultViewHolder, whatever their view
 * type, and each row is inflated through the base adapter's helper.
 */
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Adapters.Base;
using FenvaRex.Mobile.Droid.ViewHolders.Dev;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System;

namespace FenvaRex.Mobile.Droid.Adapters.Dev;

public class PerformanceDiagnosticResultAdapter : RecyclerAdapterBase
{
    public PerformanceDiagnosticResultAdapter()
    {
    }

    public PerformanceDiagnosticResultAdapter(IMvxAndroidBindingContext bindingContext) : base(bindingContext)
    {
    }

    /// <summary>
    /// Android calls this constructor when it wraps an existing Java-side adapter instance.
    /// </summary>
    public PerformanceDiagnosticResultAdapter(nint javaReference, JniHandleOwnership transfer) : base(javaReference,
        transfer)
    {
    }

    public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
    {
        // Each new holder gets its own binding context, which shares the adapter's layout inflater
        // holder but uses the parent's Android context.
        var context = new MvxAndroidBindingContext(parent.Context, BindingContext.LayoutInflaterHolder);
        var view = InflateViewForHolder(parent, viewType, context);
        return new PerformanceDiagnosticResultViewHolder(view, context);
    }
}
