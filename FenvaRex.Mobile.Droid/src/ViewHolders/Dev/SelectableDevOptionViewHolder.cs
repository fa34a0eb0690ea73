/*
 * Displays a developer option with an on/off switch. The constructor caches the views and colors
 * the title. Bind is deferred until a SelectableDevOptionPO is the data context; it then sets the
 * title, ties the CiSwitch's IsOn to IsEnabled, and shows the spacer only for nested options.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.PresentationObjects.Dev;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using FenvaRex.Mobile.Droid.Resources;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;

namespace FenvaRex.Mobile.Droid.ViewHolders.Dev;

public class SelectableDevOptionViewHolder : MvvmCross.DroidX.RecyclerView.MvxRecyclerViewHolder
{
    public SelectableDevOptionViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
        PrepareFields(itemView);
        this.DelayBind(Bind);
        StyleViews();
    }

    private Space _nestedSpace;
    private TextView _titleLabel;
    private CiSwitch _switch;
    
    private void PrepareFields(View itemView)
    {
        _nestedSpace = itemView.FindViewById<Space>(Resource.Id.nested_space);
        _titleLabel = itemView.FindViewById<TextView>(Resource.Id.title_label);
        _switch = itemView.FindViewById<CiSwitch>(Resource.Id.switch_);
    }

    private void StyleViews()
    {
        _titleLabel.SetTextColor("highEmphasisTextColor");
    }

    private void Bind()
    {
        var set = this.CreateBindingSet<SelectableDevOptionViewHolder, SelectableDevOptionPO>();
        // The Space is Visible when IsNested is true and Gone when it is false, so a non-nested
        // row reserves no room for it.
        set.Bind(_nestedSpace).For(z => z.Visibility).To(po => po.IsNested).WithConversion<MvxVisibilityValueConverter>();
        set.Bind(_titleLabel).For(z => z.Text).To(po => po.Title);
        // The binding mode is left at the default for this target, so nothing here forces the
        // switch to write back to IsEnabled.
        set.Bind(_switch).For(s => s.IsOn).To(po => po.IsEnabled);

        set.Apply();
    }
}
