/*
 * Lists inbox campaigns in a table, with an empty-state view laid over the container whose content
 * and visibility depend on how many campaigns there are. BeforeBinding registers the campaign cell
 * nib, adds EmptyStateView to Container and pins it there. Bind then creates a
 * MvxSimpleTableViewSource under the same cell key, binds rows and the tap command, and drives the
 * empty state's image, title, subtitle and visibility from the campaign count through converters.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.ViewModels.Menu;
using FenvaRex.Mobile.iOS.TableViewCells.Menu;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.Views;
using Foundation;
using MvvmCross.Base;
using MvvmCross.Platforms.Ios.Binding.Views;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Menu
{
    [Register("InboxCampaignsViewController")]
    public class InboxCampaignsViewController : DetailViewControllerBase<InboxCampaignsViewModel>
    {
        protected override bool ShouldBindNavigationBarUnderline => false;

        [Outlet]
        private UIView Container { get; set; }

        [Outlet]
        private EmptyStateView EmptyStateView { get; set; }

        [Outlet]
        private UITableView InboxCampaignTableView { get; set; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void BeforeBinding()
        {

            // This key must match the one given to MvxSimpleTableViewSource in Bind, or rows
            // cannot be dequeued.
            InboxCampaignTableView.RegisterNibForCellReuse(InboxCampaignTableViewCell.Nib, InboxCampaignTableViewCell.Key);


            Contract.Requires(null != EmptyStateView);

            // The view is added first so it has a superview when BindToSuperview runs.
            Container.AddSubview(EmptyStateView);

            EmptyStateView.BindToSuperview();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, InboxCampaignsViewModel> set)
        {
            var source = new MvxSimpleTableViewSource(InboxCampaignTableView, InboxCampaignTableViewCell.Key);

            using (PerformanceGuard.Check())
            {
                // Tapped rows are deselected again, so no highlight remains on the list after
                // navigating to a campaign.
                source.DeselectAutomatically = true;
                InboxCampaignTableView.Source = source;
                InboxCampaignTableView.ReloadData();
            }

            set.Bind(source).To(vm => vm.InboxCampaigns);
            // A row tap passes that row's campaign to GoToInboxCampaignCommand.
            set.Bind(source).For(s => s.SelectionChangedCommand).To(vm => vm.GoToInboxCampaignCommand);

            // Image, title and subtitle are each bound to the count, so the converter picks the
            // content from the number of campaigns; each binding gets its own converter instance.
            set.Bind(EmptyStateView).For(v => v.BindImage()).To(vm => vm.InboxCampaigns.Count).WithConversion(new InboxCampaignsViewEmptyStateConverter());
            set.Bind(EmptyStateView).For(v => v.BindTitle()).To(vm => vm.InboxCampaigns.Count).WithConversion(new InboxCampaignsViewEmptyStateConverter());
            set.Bind(EmptyStateView).For(v => v.BindSubTitle()).To(vm => vm.InboxCampaigns.Count).WithConversion(new InboxCampaignsViewEmptyStateConverter());

            // Visibility uses a separate converter over the same count.
            set.Bind(EmptyStateView)
               .For(v => v.BindVisible())
               .To(vm => vm.InboxCampaigns.Count)
               .WithConversion(new InboxCampaignEmptyStateViewVisibilityConverter());
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
            if (Container != null)
            {
                Container.Dispose();
                Container = null;
            }

            if (EmptyStateView != null)
            {
                EmptyStateView.Dispose();
                EmptyStateView = null;
            }

            if (InboxCampaignTableView != null)
            {
                InboxCampaignTableView.Dispose();
                InboxCampaignTableView = null;
            }
        }
    }
}
