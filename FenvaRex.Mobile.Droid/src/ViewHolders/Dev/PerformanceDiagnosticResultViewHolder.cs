/*
 * Shows one title/value line of a performance diagnostic result. The constructor resolves two
 * CiTextView children and gives the title a low-emphasis label style and the value a high-emphasis
 * one. It then defers binding their Text to a PerformanceDiagnosticResultPO until a data context
 * is set.
 */
using System;
using Android.Content;
using Android.Views;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.PresentationObjects.Dev;
using FenvaRex.Mobile.Droid.Resources;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Dev;

public class PerformanceDiagnosticResultViewHolder : MvvmCross.DroidX.RecyclerView.MvxRecyclerViewHolder
{
    public PerformanceDiagnosticResultViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView,
        context)
    {
        TitleTextView = itemView.FindViewById<CiTextView>(Resource.Id.titleTextView);
        ValueTextView = itemView.FindViewById<CiTextView>(Resource.Id.valueTextView);

        TitleTextView.LabelStyle = LabelStyle.BodyMediumLowEmphasis;
        ValueTextView.LabelStyle = LabelStyle.BodyMediumHighEmphasis;

        this.DelayBind(Bind);
    }

    /// <summary>
    /// The Android runtime uses this constructor to wrap an existing Java-side object. It skips
    /// view lookup and binding. TitleTextView and ValueTextView are get-only and are set only in
    /// the other constructor, so they stay null on this path.
    /// </summary>
    protected PerformanceDiagnosticResultViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership) : base(
        handle, ownership)
    {
    }

    public CiTextView ValueTextView { get; }
    public CiTextView TitleTextView { get; }

    private void Bind()
    {
        var set = this.CreateBindingSet<PerformanceDiagnosticResultViewHolder, PerformanceDiagnosticResultPO>();
        set.Bind(TitleTextView).For(v => v.Text).To(po => po.Title);
        set.Bind(ValueTextView).For(v => v.Text).To(po => po.Value);

        set.Apply();
    }
}
