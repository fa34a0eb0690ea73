/*
 * Renders one key/value override row in a developer spoofing list. The constructor caches the
 * row's views, colors them from theme keys, and registers Bind to run once a KVPSpoofingPO is the
 * data context. The key label has no visibility binding. The overwritten value and the remove
 * control appear only while HasOverwrite is true.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.PresentationObjects.Dev;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using FenvaRex.Mobile.Droid.Resources;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;

namespace FenvaRex.Mobile.Droid.ViewHolders.Dev;

public class KVPSpoofingViewHolder : MvvmCross.DroidX.RecyclerView.MvxRecyclerViewHolder
{
    public KVPSpoofingViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
        PrepareFields(itemView);
        this.DelayBind(Bind);
        StyleViews();
    }

    private TextView _keyLabel;
    private TextView _valueLabel;
    private FrameLayout _removeView;
    private ImageView _removeButton;

    private void PrepareFields(View itemView)
    {
        _keyLabel = itemView.FindViewById<TextView>(Resource.Id.key_label);
        _valueLabel = itemView.FindViewById<TextView>(Resource.Id.value_label);
        _removeView = itemView.FindViewById<FrameLayout>(Resource.Id.remove_view);
        _removeButton = itemView.FindViewById<ImageView>(Resource.Id.remove_button);
    }

    private void StyleViews()
    {
        _keyLabel.SetTextColor("highEmphasisTextColor");
        _valueLabel.SetTextColor("lowEmphasisTextColor");
        _removeButton.SetBackgroundColor("iconColor");
    }

    private void Bind()
    {
        var set = this.CreateBindingSet<KVPSpoofingViewHolder, KVPSpoofingPO>();
        // A tap on the row goes to ClickedCommand, and a tap on the remove container goes to
        // RemoveCommand. _removeButton itself is only styled; the click binding sits on
        // _removeView.
        set.Bind(ItemView).For(z => z.BindClick()).To(po => po.ClickedCommand);
        set.Bind(_keyLabel).For(z => z.Text).To(po => po.Key);
        set.Bind(_valueLabel).For(z => z.Text).To(po => po.OverwrittenValue);
        // MvxVisibilityValueConverter maps true to Visible and false to Gone. A row without an
        // override therefore collapses both the value label and the remove control.
        set.Bind(_valueLabel).For(z => z.Visibility).To(po => po.HasOverwrite).WithConversion<MvxVisibilityValueConverter>();
        set.Bind(_removeView).For(z => z.BindClick()).To(po => po.RemoveCommand);
        set.Bind(_removeView).For(z => z.Visibility).To(po => po.HasOverwrite).WithConversion<MvxVisibilityValueConverter>();

        set.Apply();
    }
}
