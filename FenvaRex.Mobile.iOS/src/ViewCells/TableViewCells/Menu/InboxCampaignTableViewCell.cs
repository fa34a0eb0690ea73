/*
 * Shows one inbox campaign as a row that can be swiped to reveal a menu. When the nib loads,
 * AwakeFromNib styles the three text labels. SetupAndBindMenus then attaches an InboxCampaignsMenu
 * to the Container view, and swipes also grab that same view. The Parent setter passes the owning
 * table source on to that menu, so it only works once SetupAndBindMenus has created the menu. Bind
 * ties the outlets to an IInboxCampaignPO: the title, summary, date, unread marker and thumbnail,
 * plus a tap command on the whole row.
 */
namespace FenvaRex.Mobile.iOS.ViewCells.TableViewCells.Menu
{
    using System;
    using UIKit;
    using Foundation;
    using FenvaRex.Mobile.iOS.UTILITY.Animations;
    using FenvaRex.Mobile.iOS.DataSources.TableSources.Menu;
    using FenvaRex.Mobile.iOS.UILibrary;
    using MvvmCross.Binding.BindingContext;
    using MvvmCross.Platforms.Ios.Binding;
    using FenvaRex.Mobile.Core.PresentationObjects.LocalyticsInbox.Interfaces;
    using FenvaRex.Mobile.Core.Converters;
    using MvvmCross.Converters;
    using FFImageLoading.Cross;

    /// <summary>
    /// Inbox Campaign TableViewCell.
    /// </summary>
    [Register(@"InboxCampaignTableViewCell")]
    public class InboxCampaignTableViewCell : SwipeableViewCell
    {
        public static readonly NSString Key = new NSString("InboxCampaignTableViewCell");
        public static readonly UINib Nib;

        static InboxCampaignTableViewCell()
        {
            // Runs once per type, the first time the class is used, so every instance shares one
            // UINib.
            Nib = UINib.FromName("InboxCampaignTableViewCell", NSBundle.MainBundle);
        }

        public override void AwakeFromNib()
        {
            base.AwakeFromNib();
            SetLabelsStyle();
        }

        public override void SetupAndBindMenus()
        {
            // Long-press selection is turned off for this menu, and BoundTableViewCell links the
            // menu back to this cell.
            this.CIMenu = new InboxCampaignsMenu
            {
                BoundTableViewCell = this,
                MenuDoesNotSupportSelectLongPress = true
            };
            this.CIMenu.SetMenuEventHandlers(this.Container);
            // The swipe gesture and the menu handlers both act on Container, so the row moves as
            // one piece.
            this.GrabbableView = this.Container;
        }

        /// <summary>
        /// Sets the weak reference for the parent table source.
        /// </summary>
        /// <value>The parent.</value>
        public WeakReference<InboxCampaignsTableViewSource> Parent
        {
            // This property can only be written. If CIMenu is still null or is a different menu
            // type, the value is dropped with no error, so set it after SetupAndBindMenus.
            set
            {
                if (this.CIMenu is InboxCampaignsMenu campaignMenu)
                {
                    campaignMenu.Parent = value;
                }
            }
        }

        /// <summary>
        /// Bind this instance.
        /// </summary>
        private void Bind()
        {
            // The binding source is the cell's data context, which is expected to be an
            // IInboxCampaignPO.
            var set = this.CreateBindingSet<InboxCampaignTableViewCell, IInboxCampaignPO>();

            set.Bind(this.TitleValue)
                .To(vm => vm.Title);
            // AttributedTextConverter turns the plain summary into attributed text before it
            // reaches the label.
            set.Bind(this.SummaryValue)
                .To(vm => vm.Summary)
                .WithConversion(new AttributedTextConverter());
            set.Bind(this.ReceivedDateValue)
                .To(vm => vm.ReceivedDate);
            set.Bind(this.Container)
                .For(v => v.BindTap())
                .To(vm => vm.LoadCampaignCommand);
            // Hidden follows HasBeenRead directly, so a read campaign hides the marker and an
            // unread one (false) shows it. The property is named by a string, so a wrong name only
            // shows up at run time.
            set.Bind(this.UnreadIndicator)
                .For("Hidden")
                .To(vm => vm.HasBeenRead);
            // ImageLink goes through ImageConverter before it reaches ImagePath on the cached
            // image view.
            set.Bind(this.ThumbnailCachedImageView)
                .For(v => v.ImagePath)
                .To(vm => vm.ImageLink)
                .WithConversion<ImageConverter>();

            // None of the bindings above take effect until Apply runs.
            set.Apply();
        }

        private void SetLabelsStyle()
        {
            TitleValue.ApplyStyle(FontName.OpenSansSemibold, FontSize.Large);
            // ApplyStyle returns the label, so the shrink-to-fit flag is set on SummaryValue
            // itself. A long summary then gets a smaller font to fit the width instead of keeping
            // its full size.
            SummaryValue.ApplyStyle(FontName.OpenSansRegular, FontSize.Medium)
                .AdjustsFontSizeToFitWidth = true;
            ReceivedDateValue.ApplyStyle(FontName.OpenSansSemibold, FontSize.Small);
        }

        [Outlet]
        private UIView Container { get; set; }

        [Outlet]
        private CiLabel ReceivedDateValue { get; set; }

        [Outlet]
        private UIView SeparatorView { get; set; }

        [Outlet]
        private CiLabel SummaryValue { get; set; }

        [Outlet]
        private MvxCachedImageView ThumbnailCachedImageView { get; set; }

        [Outlet]
        private CiLabel TitleValue { get; set; }

        [Outlet]
        private UIView UnreadIndicator { get; set; }

        /// <summary>
        /// Disposes each outlet's native wrapper and sets it to null, skipping any the nib left
        /// unconnected. Any styling or binding that runs after this would find null outlets.
        /// </summary>
        private void ReleaseDesignerOutlets()
        {
            if (Container != null)
            {
                Container.Dispose();
                Container = null;
            }

            if (ReceivedDateValue != null)
            {
                ReceivedDateValue.Dispose();
                ReceivedDateValue = null;
            }

            if (SeparatorView != null)
            {
                SeparatorView.Dispose();
                SeparatorView = null;
            }

            if (SummaryValue != null)
            {
                SummaryValue.Dispose();
                SummaryValue = null;
            }

            if (ThumbnailCachedImageView != null)
            {
                ThumbnailCachedImageView.Dispose();
                ThumbnailCachedImageView = null;
            }

            if (TitleValue != null)
            {
                TitleValue.Dispose();
                TitleValue = null;
            }

            if (UnreadIndicator != null)
            {
                UnreadIndicator.Dispose();
                UnreadIndicator = null;
            }
        }
    }
}
