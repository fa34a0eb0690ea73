/*
 * Shows one inbox campaign as a swipeable recycler row. The constructor finds the child views,
 * defers Bind through DelayBind until a data context arrives, applies theme colours and sets the
 * row id. SetupMenuAndBind puts a Delete item into both swipe menus. Each item forwards to the
 * InboxCampaignsAdapter's DeleteCommand with the campaign object.
 */
using Android.Runtime;
using Android.Views;
using FenvaRex.Mobile.Core.Converters.Common;
using FenvaRex.Mobile.Core.Converters.Date;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Droid.Controls.Common;
using FenvaRex.Mobile.Droid.Controls.SwipeMenu;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Interfaces;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.ViewHolders.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Plugin.Visibility;
using Application = Android.App.Application;

namespace FenvaRex.Mobile.Droid.ViewHolders.Menu
{
    public class InboxCampaignViewHolder : SwipeMenuViewHolder
    {
        private CiImageView _imageView;
        private CiTextView _titleLabel;
        private CiTextView _summaryLabel;
        private CiTextView _dateLabel;
        private View _indicator;
        private View _separator;

        /// <summary>
        /// The JNI constructor skips PrepareFields, so the view fields stay null in such a wrapper.
        /// </summary>
        public InboxCampaignViewHolder(IntPtr handle, JniHandleOwnership ownership) : base(handle, ownership) { }

        public InboxCampaignViewHolder(View itemView, IMvxAndroidBindingContext context, ISwipeMenuAdapter swipeMenuAdapter) : base(itemView, context, swipeMenuAdapter)
        {
            PrepareFields(itemView);
            this.DelayBind(Bind);
            
            StyleViews();

            // Every row created by this constructor gets the same view id, inbox_campaign.
            ItemView.Id = Resource.Id.inbox_campaign;
        }

        protected override void SetupMenuAndBind()
        {
            var set = this.CreateBindingSet<InboxCampaignViewHolder, IInboxCampaignPO>();

            // Each of the two menus gets its own Delete item, so a swipe in either direction
            // offers Delete.
            SetupMenu(RightMenu, set);
            SetupMenu(LeftMenu, set);
            
            // One Apply after both menus commits the bindings of both items together.
            set.Apply();
        }

        private void PrepareFields(View itemView)
        {
            _imageView = itemView.FindViewById<CiImageView>(Resource.Id.image);
            _titleLabel = itemView.FindViewById<CiTextView>(Resource.Id.title);
            _summaryLabel = itemView.FindViewById<CiTextView>(Resource.Id.summary);
            _dateLabel = itemView.FindViewById<CiTextView>(Resource.Id.date);
            _indicator = itemView.FindViewById<View>(Resource.Id.unread_indicator);
            _separator = itemView.FindViewById<View>(Resource.Id.underline);
        }

        private void StyleViews()
        {
            _indicator.SetBackgroundColor("unreadIndicatorColor");
            _separator.SetBackgroundColor("underlineColor");
            
            // The indicator background is set a second time from the same theme key, passing the
            // colour as an int together with the extra-small corner radius in pixels.
            _indicator.SetBackgroundColorWithCornerRadius((int)ThemeRepositoryLocator.Repository["unreadIndicatorColor"].ToAndroidColor(), ItemView.Resources.GetDimensionPixelSize(Resource.Dimension.corner_radius_xs));
        }

        private void Bind()
        {
            var set = this.CreateBindingSet<InboxCampaignViewHolder, IInboxCampaignPO>();

            set.Bind(_imageView).For(v => v.ErrorPlaceholder).To(po => po.ThumbnailPlaceholder);
            set.Bind(_imageView).For(v => v.ImagePath).To(po => po.ThumbnailUrl);
            set.Bind(_titleLabel).For(v => v.Text).To(po => po.TitleText);
            set.Bind(_summaryLabel).For(v => v.Text).To(po => po.SummaryText);
            set.Bind(_dateLabel).For(v => v.Text).To(po => po.ReceivedDate).WithConversion<DateTimeToStringConverter>();
            // Indicator shows only while the state is not Opened: enum-to-bool yields true for
            // Opened, and the Hidden binding then hides it.
            set.Bind(_indicator).For("Hidden").To(po => po.State).WithConversion<EnumToBoolConverter>(InboxCampaignState.Opened);

            set.Apply();
        }

        private void SetupMenu(SwipeMenuControl menu, MvxFluentBindingDescriptionSet<InboxCampaignViewHolder, IInboxCampaignPO> set)
        {
            var item = new SwipeMenuView(Application.Context, Resource.Layout.view_swipe_menu)
            {
                SwipeStyle = Core.Enums.UILibrary.Styles.SwipeStyle.InboxCampaignSelfStyle,
                ClickCommand = new MvvmCross.Commands.MvxCommand<IInboxCampaignPO>(po => (SwipeMenuAdapter as Adapters.Menu.InboxCampaignsAdapter)?.DeleteCommand?.Execute(po), po => (SwipeMenuAdapter as Adapters.Menu.InboxCampaignsAdapter)?.DeleteCommand?.CanExecute(po) ?? default)
            };

            // The item's DataContext is bound to the whole row object (vm => vm), not to one of
            // its properties.
            set.Bind(item).For(v => v.DataContext).To(vm => vm);
            // The item title comes from the provider's "Delete" entry. The ! only silences the
            // nullable warning.
            set.Bind(item.TitleLabel).To(vm => vm.LocalizationProvider["Delete"]!);

            menu.AddSwipeMenuItem(item);
        }
    }
}
