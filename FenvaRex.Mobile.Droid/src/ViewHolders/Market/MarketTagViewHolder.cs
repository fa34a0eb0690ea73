/*
 * Presents one market tag as a list row. The constructor looks up the row's views, queues the
 * bindings until a data context arrives, then applies theme colours. The bindings read an
 * IMarketTag: its Name drives both the label text and the label's line limit, and its MarketTagId
 * picks the icon drawable through a converter. The row background, the icon tint and the label
 * colour all change with the pressed state.
 */
using Android.Graphics;
using Android.Views;
using Android.Widget;
using MvvmCross.DroidX.RecyclerView;
using FenvaRex.Mobile.Core.Converters.Market;
using FenvaRex.Mobile.Core.Services.Themes;
using MvvmCross.Binding.BindingContext;
using Android.Graphics.Drawables;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.CiTextViewExtensions;
using FenvaRex.Mobile.Droid.UILibrary;
using Color = Android.Graphics.Color;
using Debug = System.Diagnostics.Debug;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Market
{
    public class MarketTagViewHolder : MvxRecyclerViewHolder
    {
        private ViewGroup _layout;
        private ImageView _iconImage;
        private CiTextView _textView;

        public MarketTagViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            PrepareFields(itemView);
            // DelayBind holds Bind until the holder first receives a DataContext, then runs it
            // once, so the bindings are built a single time per holder.
            this.DelayBind(Bind);
            StyleViews();
        }

        private void PrepareFields(View itemView)
        {
            _layout = itemView.FindViewById<ViewGroup>(Resource.Id.MarketTagsMainGroup);
            _iconImage = itemView.FindViewById<ImageView>(Resource.Id.item_image_view);
            _textView = itemView.FindViewById<CiTextView>(Resource.Id.text_view);
        }

        private void StyleViews()
        {
            _layout.SetBorderTheme("marketTagBorderColor", "4_1");
            // The second colour is the pressed one, as in the icon call below, where the pressed
            // icon colour is also passed second.
            ItemView.SetBackgroundColorsForStates(Color.Transparent, ThemeRepositoryLocator.Repository["shadowColor"].ToAndroidColor());
            // The null-conditional calls let a layout without item_image_view still be styled.
            _iconImage?.SetTintColor("marketTagIconColor");
            _iconImage?.SetTintColorsForStates(ThemeRepositoryLocator.Repository["marketTagIconColor"].ToAndroidColor(), ThemeRepositoryLocator.Repository["marketTagPressedIconColor"].ToAndroidColor());
            _textView.SetStatefulTextColorsFromScheme();
        }

        private void Bind()
        {
            MvxFluentBindingDescriptionSet<MarketTagViewHolder, IMarketTag> set = this.CreateBindingSet<MarketTagViewHolder, IMarketTag>();
            set.Bind(_textView).For(z => z.Text).To(po => po.Name);
            // MaxLines comes from the same Name as the text, through the converter, so the line
            // limit follows the tag's wording.
            set.Bind(_textView).For(z => z.MaxLines).To(po => po.Name).WithConversion(new MarketTagTextToMaxLinesConverter());
            set.Bind(_iconImage).For(z => z.BindDrawableName()).To(po => po.MarketTagId).WithConversion(new MarketTagIdToImageConverter());
            set.Apply();
        }
    }
}
