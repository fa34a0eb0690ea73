/*
 * Shows the chart settings as a table of sections bound to the view model, with a footer button
 * whose visibility, title and command also come from the view model. While the screen is on view
 * it listens to a section-refresh interaction and reloads only the section index it is given. The
 * handler is attached in ViewDidAppear and removed in ViewDidDisappear, so the interaction must be
 * assigned before the view appears for any refresh to reach the table.
 */
using FenvaRex.Mobile.Core.Common;
using FenvaRex.Mobile.Core.ViewModels.AppSettings.ChartSettings;
using FenvaRex.Mobile.iOS.Sources;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.Settings.ChartSettings
{
    [MvxChildPresentation]
    [Register("ChartSettingsViewController")]
    public class ChartSettingsViewController : DetailViewControllerBase<ChartSettingsViewModel>
    {
        /// <summary>
        /// Set only through the write-only property below; if nobody assigns it, it stays null and
        /// no section reload is ever triggered.
        /// </summary>
        ICiInteraction<int> _refreshSectionInteraction;
        public ICiInteraction<int> RefreshSectionInteraction
        {
            set => _refreshSectionInteraction = value;
        }

        #region OVERRIDE METHODS

        public override void ViewDidAppear(bool animated)
        {
            base.ViewDidAppear(animated);

            // Subscribing here and unsubscribing in ViewDidDisappear keeps one handler attached
            // per visible period; without the matching removal, each reappearance would add
            // another handler and the same section would be reloaded several times per request.
            if (_refreshSectionInteraction != null)
            {
                _refreshSectionInteraction.Requested += OnRefreshSectionRequested;
            }
        }

        public override void ViewDidDisappear(bool animated)
        {
            base.ViewDidDisappear(animated);

            if (_refreshSectionInteraction != null)
            {
                _refreshSectionInteraction.Requested -= OnRefreshSectionRequested;
            }
        }

        /// <summary>
        /// Binds the title and the footer button's visibility and title; the footer button's
        /// command is wired separately in Bind.
        /// </summary>
        protected override void StyleViews(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, ChartSettingsViewModel> set)
        {
            // Title, tips and buttons
            set.Bind(this)
               .For(v => v.Title)
               .To(vm => vm.Title);

            set.Bind(FooterButton)
               .For(b => b.Hidden)
               .To(vm => vm.FooterButtonHidden);

            set.Bind(FooterButton)
               .For(b => b.Title)
               .To(vm => vm.FooterButtonTitle);
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, ChartSettingsViewModel> set)
        {
            set.Bind(ChartSettingsSource)
               .To(vm => vm.Sections);
            
            // Set directly instead of through the binding set, so the command is read from the
            // view model once, at the moment Bind runs.
            FooterButton.SetCommand(ViewModel.FooterCommand);

            // Row taps in the settings table are sent to the view model's OptionSelectedCommand.
            set.Bind(ChartSettingsSource)
               .For(v => v.SelectionChangedCommand)
               .To(vm => vm.OptionSelectedCommand);
        }

        #endregion

        #region PRIVATE METHODS

        void OnRefreshSectionRequested(object sender, MvvmCross.Base.MvxValueEventArgs<int> e)
        {
            // e.Value is taken as a section index, so a value of 2 reloads only the third section
            // with an automatic animation; it must be a valid section of the table at that moment.
            ChartSettingsTableView.ReloadSections(NSIndexSet.FromIndex(e.Value), UITableViewRowAnimation.Automatic);
        }

        #endregion

        #region OUTLETS

        [Outlet] UITableView ChartSettingsTableView { get; set; }
        [Outlet] CiButton FooterButton { get; set; }

        void ReleaseDesignerOutlets()
        {
        }

        #endregion
    }
}
