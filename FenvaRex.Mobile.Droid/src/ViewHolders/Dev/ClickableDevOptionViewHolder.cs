/*
 * Displays one tappable developer-option row in a RecyclerView. The constructor looks up its views
 * once, applies theme text and tint colors, and defers binding until a ClickableDevOptionPO is set
 * as the data context. Tapping anywhere on the RelativeLayout runs the item's ClickCommand, and
 * the title label shows its Title.
 */
using Android.Content;
using Android.Views;
using Android.Widget;
using FenvaRex.Mobile.Core.PresentationObjects.Dev;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using FenvaRex.Mobile.Droid.Resources;
using FenvaRex.Mobile.Droid.Views.Dev;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Dev;

public class ClickableDevOptionViewHolder : MvvmCross.DroidX.RecyclerView.MvxRecyclerViewHolder
{
    public ClickableDevOptionViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
    {
        // Views must be found before StyleViews runs, because styling dereferences these fields.
        // Bind is only registered here and executes later, once a data context exists.
        PrepareFields(itemView);
        this.DelayBind(Bind);
        StyleViews();
    }

    private RelativeLayout _layout;
    private TextView _titleLabel;
    private ImageView _imageView;

    private void PrepareFields(View itemView)
    {
        _layout = itemView.FindViewById<RelativeLayout>(Resource.Id.clickable_dev_option_layout);
        _titleLabel = itemView.FindViewById<TextView>(Resource.Id.title_label);
        _imageView = itemView.FindViewById<ImageView>(Resource.Id.image_view);
    }

    private void StyleViews()
    {
        _titleLabel.SetTextColor("highEmphasisTextColor");
        _imageView.SetTintColor("iconColor");
    }

    private void Bind()
    {
        var set = this.CreateBindingSet<ClickableDevOptionViewHolder, ClickableDevOptionPO>();
        set.Bind(_layout).For(z => z.BindClick()).To(po => po.ClickCommand);
        set.Bind(_titleLabel).For(z => z.Text).To(po => po.Title);

        set.Apply();
    }
}
