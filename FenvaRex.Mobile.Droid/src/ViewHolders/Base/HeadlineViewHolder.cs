/*
 * Shows one news headline row. The constructor looks up the child views by id and applies theme
 * colours. It also uses DelayBind so that Bind runs only once a HeadlinePO data context exists.
 * The title is bound as HTML text. The title and publish date both change colour with the item's
 * IsReadByUser flag, and the date is formatted by a headline-specific converter.
 */
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Converters.Base;
using FenvaRex.Mobile.Core.Converters.News;
using FenvaRex.Mobile.Core.PresentationObjects.News;
using FenvaRex.Mobile.Core.StateManagers.News;
using FenvaRex.Mobile.Droid.Extensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.ViewHolders.Base
{
    public class HeadlineViewHolder : MvxRecyclerViewHolder
    {
        private ConstraintLayout _layout;
        private TextView _titleLabel;
        private TextView _publishLabel;
        private View _separatorView;

        public HeadlineViewHolder(View itemView, IMvxAndroidBindingContext context) : base(itemView, context)
        {
            PrepareFields(itemView);
            // Binding is deferred because the data context is not yet set when the holder is
            // constructed.
            this.DelayBind(Bind);
            StyleViews();
            // Every headline row's item view gets the same safetyStub id, replacing whatever id
            // the layout gave it.
            ItemView.Id = Resource.Id.safetyStub;
        }

        private void PrepareFields(View itemView)
        {
            _layout = itemView.FindViewById<ConstraintLayout>(Resource.Id.layout);
            _titleLabel = itemView.FindViewById<TextView>(Resource.Id.titleLabel);
            _publishLabel = itemView.FindViewById<TextView>(Resource.Id.publishLabel);
            _separatorView = itemView.FindViewById<View>(Resource.Id.separatorView);
        }

        private void StyleViews()
        {
            _layout.SetBackgroundColor("primaryBackgroundColor");
            _separatorView.SetBackgroundColor("separatorColor");
        }

        private void Bind()
        {
            var set = this.CreateBindingSet<HeadlineViewHolder, HeadlinePO>();

            set.Bind(_titleLabel).For("HtmlText").To(po => po.Title);

            // The converter is referenced by its registered name and maps the read flag to a
            // colour through the title state manager. The date uses its own state manager, so the
            // two can differ.
            set.Bind(_titleLabel).For("TextColor").To(po => po.IsReadByUser).WithConversion(PlatformColorConverterBase<NewsTitleColorStateManager>.Name);
            set.Bind(_publishLabel).For(z => z.Text).To(po => po.PublishDate).WithConversion<HeadlineDateTimeToStringConverter>();
            set.Bind(_publishLabel).For("TextColor").To(po => po.IsReadByUser).WithConversion(PlatformColorConverterBase<NewsDateTimeColorStateManager>.Name);

            set.Apply();
        }
    }
}
