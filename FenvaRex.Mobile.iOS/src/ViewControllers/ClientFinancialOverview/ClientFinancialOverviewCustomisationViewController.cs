/*
 * Drives the screen where the client financial overview items are reordered by drag and drop and
 * edited through the view model's commands. The storyboard fills the private fields through the
 * Outlet setters. BeforeBinding and StyleViews style the labels and place a clipped copy of the
 * table inside the clipping view. Bind attaches the table source, the drag and drop delegates and
 * the view model commands. Several labels and colours come from a localisation or styling key
 * combined with the view model's Title through IMvxValueCombiner. While the screen is visible the
 * tab bar is hidden. On leaving, it is shown again only if it was visible on arrival.
 */
using FenvaRex.Mobile.Core.ViewModels.ClientFinancialOverview;
using FenvaRex.Mobile.iOS.DataSources.TableSources.ClientFinancialOverview;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.iOS.Views.Header;
using MvvmCross;
using MvvmCross.Base;
using FenvaRex.Mobile.iOS.Controls;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using FenvaRex.Mobile.Core.Models.ClientFinancialOverview;
using Foundation;
using UIKit;
using FenvaRex.Mobile.Core.Constants.ClientFinancialOverview;
using ObjCRuntime;
using FenvaRex.Mobile.iOS.ViewControllers.Base.Interfaces;
using FenvaRex.Mobile.Core.Common.Constants;
using FenvaRex.Mobile.iOS.UILibrary;
using MvvmCross.Binding;
using FenvaRex.Mobile.iOS.Views.LoadingResult;
using FenvaRex.Mobile.Core.Common.Constants.ClientFinancialOverview;

namespace FenvaRex.Mobile.iOS.ViewControllers.ClientFinancialOverview
{
    [Register(nameof(ClientFinancialOverviewCustomisationViewController))]
    public partial class ClientFinancialOverviewCustomisationViewController : DetailViewControllerBase<ClientFinancialOverviewCustomisationViewModel>
    {
        /// <summary>
        /// Passed to SetHairlineWidth on the header in ViewDidLoad.
        /// </summary>
        private const int HeaderViewBorderWidth = 1;

        /// <summary>
        /// Created in Bind and assigned as the table's DragDelegate and DropDelegate. The drop
        /// delegate's HandleResponseCommand is bound to the view model's HandleDropResponseCommand.
        /// </summary>
        private ClientFinancialOverviewTableViewDragDelegate _clientFinancialOverviewTableViewDragDelegate;
        private ClientFinancialOverviewTableViewDropDelegate _clientFinancialOverviewTableViewDropDelegate;

        /// <summary>
        /// Records whether the tab bar was already hidden when the view appeared. ViewWillDisappear
        /// shows it again only when this is false, so a tab bar that was already hidden on arrival
        /// stays hidden.
        /// </summary>
        private bool _wasTabBarHidden;

        private UITableView _cfoOptionsTableView;
        private ClientFinancialOverviewHeaderView _clientFinancialOverviewHeaderView;
        private UIView _clientFinancialOverviewSectionView;
        private CiLabel _descriptionLabel;
        private CiLabel _orderAndVisibilityTitleLabel;
        private CiLabel _previewLabel;
        private UIView _previewSeparatorView;
        private UIView _tableViewClippingView;

        #region Properties
        /// <summary>
        /// Each key appends ClientFinancialOverviewCustomisationPageKeys.OrderAndVisibility to a
        /// fixed prefix. Bind passes the keys as parameters to the IMvxValueCombiner conversions.
        /// </summary>
        private static string DescriptionKey => $"LocalisedDescriptionKey_{ClientFinancialOverviewCustomisationPageKeys.OrderAndVisibility}";

        private static string PreviewKey => $"LocalisedPreviewKey_{ClientFinancialOverviewCustomisationPageKeys.OrderAndVisibility}";

        private static string OrderAndVisibilityTitleKey => $"LocalisedTitleKey_{ClientFinancialOverviewCustomisationPageKeys.OrderAndVisibility}";

        protected override bool ShouldBindNavigationBarUnderline => false;
        #endregion

        #region Lifecycle and Overrides

        public override void ViewWillAppear(bool animated)
        {
            base.ViewWillAppear(animated);
            // Read before anything is changed, so the restore in ViewWillDisappear reflects the
            // state on arrival and not the state this method sets.
            _wasTabBarHidden = TabBarController.TabBar.Hidden;

            if (!_wasTabBarHidden)
            {
                TabBarController.TabBar.Hidden = true;
                // With the tab bar hidden, the table frame is reset to the whole view frame. This
                // step runs only when the tab bar was visible.
                _cfoOptionsTableView.Frame = View.Frame;
            }
        }

        public override void ViewWillDisappear(bool animated)
        {
            base.ViewWillDisappear(animated);

            if (!_wasTabBarHidden)
            {
                TabBarController.TabBar.Hidden = false;
            }
        }

        public override void ViewDidLoad()
        {
            base.ViewDidLoad();

            _clientFinancialOverviewHeaderView.Header.ElevationIdentifier = ViewConstants.HeaderAndBottomElevationIdentifier;
            _clientFinancialOverviewHeaderView.Header.SetHairlineWidth(HeaderViewBorderWidth);

            // The size-change handler is attached once per load, after the elevation and hairline
            // width are set on the same header.
            _clientFinancialOverviewHeaderView.Header.OnPreferredContentSizeChanged += Header_OnPreferredContentSizeChanged;
        }

        protected override void BeforeBinding()
        {
            base.BeforeBinding();
            
            _descriptionLabel.ApplyStyle(LabelStyle.Standard);
            // Lines set to 0 with word wrapping lets the description grow to as many lines as its
            // text needs. AdjustsFontForContentSizeCategory makes the label follow the user's text
            // size setting.
            _descriptionLabel.AdjustsFontForContentSizeCategory = true;
            _descriptionLabel.Lines = 0;
            _descriptionLabel.LineBreakMode = UILineBreakMode.WordWrap;

            _previewLabel.ApplyStyle(LabelStyle.Note);
            _orderAndVisibilityTitleLabel.ApplyStyle(LabelStyle.Heading);
        }

        protected override void StyleViews(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner, 
            ClientFinancialOverviewCustomisationViewModel> @set)
        {
            base.StyleViews(set);

            @set.Apply(StylingKeys.CardStyle).To(vm => _descriptionLabel);
            @set.Apply(StylingKeys.CardStyle).To(vm => _orderAndVisibilityTitleLabel);

            // The table returned by CloneAs is added inside _tableViewClippingView with
            // MasksToBounds on, so its layer clips drawing to its own bounds.
            var clippedSubview = _cfoOptionsTableView.CloneAs<UITableView>();
            clippedSubview.Layer.MasksToBounds = true;
            _tableViewClippingView.AddSubview(clippedSubview);
            // Width and left edge match the clipping view. The next constraint sets the height
            // equal with multiplier 1 and constant 0, so the copy tracks the clipping view's size
            // exactly.
            this.AddConstraints(clippedSubview.WithSameWidthAndLeft(_tableViewClippingView).AsArray());
            this.AddConstraints(NSLayoutConstraint.Create(clippedSubview, NSLayoutAttribute.Height, NSLayoutRelation.Equal, _tableViewClippingView, NSLayoutAttribute.Height, 1, 0));
        }

        protected override void Bind(MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Binding.BindingContext.IMvxBindingContextOwner,
            ClientFinancialOverviewCustomisationViewModel> set)
        {
            base.Bind(set);

            _descriptionLabel.Font = UIFont.PreferredCallout;

            // New delegates are created on each Bind call, replacing any held from an earlier
            // call.
            _clientFinancialOverviewTableViewDragDelegate = new ClientFinancialOverviewTableViewDragDelegate();
            _clientFinancialOverviewTableViewDropDelegate = new ClientFinancialOverviewTableViewDropDelegate();

            // Both cell classes are registered under their Key, so the table source can dequeue
            // option rows and the loading row.
            _cfoOptionsTableView?.RegisterClassForCellReuse(typeof(ClientFinancialOverviewOptionTableViewCell), ClientFinancialOverviewOptionTableViewCell.Key);
            _cfoOptionsTableView?.RegisterClassForCellReuse(typeof(LoadingResultTableViewCell), LoadingResultTableViewCell.Key);
            // Rows cannot be selected while the table is in editing mode, so taps during a reorder
            // do not select items.
            _cfoOptionsTableView.AllowsSelectionDuringEditing = false;

            set.Bind(this.InitClientFinancialOverviewViewModel()).For(v => v.OverViewModel).To(vm => vm.OverviewViewModel);
            set.Bind(this.InitClientFinancialOverviewViewModel()).For(v => v.ShowViewModel).To(vm => vm.ShowViewModel);
            set.Bind(this.InitClientFinancialOverviewViewModel()).For(v => v.IsLoading).To(vm => vm.IsLoading);

            set.Bind(_previewLabel).To(vm => vm.PreviewOrderText);
            set.Bind(_descriptionLabel).To(vm => vm.CustomisationDescription);

            // The table source's ItemsSource, MoveCommand and EditCommand are bound to
            // ClientFinancialOverviewItems, MoveItemCommand and EditCommand.
            set.Bind(_cfoOptionsTableView.WithSource(Mvx.IoCProvider.Resolve<IMvxIosTableViewSource>(), true)).For(v => v.ItemsSource).To(vm => vm.ClientFinancialOverviewItems);
            set.Bind(_cfoOptionsTableView.WithSource(Mvx.IoCProvider.Resolve<IMvxIosTableViewSource>(), true)).For(v => v.MoveCommand).To(vm => vm.MoveItemCommand);
            set.Bind(_cfoOptionsTableView.WithSource(Mvx.IoCProvider.Resolve<IMvxIosTableViewSource>(), true)).For(v => v.EditCommand).To(vm => vm.EditCommand);

            set.Bind(this.InitClientFinancialOverviewViewModel())
                .For(vm => vm.IsEditing)
                .To(vm => vm.IsEditing);

            // A completed drop runs EditCommand through MvxCommandCallbackValueConverter. The
            // EditCommandParameters it passes set AllowEditIfAlreadyEditing to true.
            set.Bind(this.InitClientFinancialOverviewViewModel())
                .For(v => v.DropCompleted)
                .To(vm => vm.EditCommand)
                .WithConversion<MvxCommandCallbackValueConverter>(new EditCommandParameters { AllowEditIfAlreadyEditing = true });

            // Bound by property name through nameof, giving the drop delegate a command to call
            // with the drop response.
            set.Bind(_clientFinancialOverviewTableViewDropDelegate).For(nameof(_clientFinancialOverviewTableViewDropDelegate.HandleResponseCommand)).To(vm => vm.HandleDropResponseCommand);
            _cfoOptionsTableView.DragDelegate = _clientFinancialOverviewTableViewDragDelegate;
            _cfoOptionsTableView.DropDelegate = _clientFinancialOverviewTableViewDropDelegate;

            // The heading is the view model's Title combined with OrderAndVisibilityTitleKey
            // through the resolved IMvxValueCombiner. The empty string and -1 are passed as they
            // stand.
            set.Bind(_orderAndVisibilityTitleLabel).To(vm => vm.Title).WithConversion(Mvx.IoCProvider.Resolve<IMvxValueCombiner>(), OrderAndVisibilityTitleKey, string.Empty, -1);
            set.Bind(ClosingText).To(vm => vm.ClosingText);

            set.Bind(_descriptionLabel).For(v => v.Text).To(vm => vm.CustomisationDescription);

            set.Bind(_previewLabel).To(vm => vm.Title).WithConversion(Mvx.IoCProvider.Resolve<IMvxValueCombiner>(), PreviewKey, "", -1);
            // The separator background and the header border both take StylingKeys.DividerColor
            // through the same combiner, so they change together with Title.
            set.Bind(_previewSeparatorView).For(v => v.BackgroundColor).To(vm => vm.Title).WithConversion(Mvx.IoCProvider.Resolve<IMvxValueCombiner>(), StylingKeys.DividerColor, "", -1);
            set.Bind(_clientFinancialOverviewHeaderView).For(v => v.BorderColour).To(vm => vm.Title).WithConversion(Mvx.IoCProvider.Resolve<IMvxValueCombiner>(), StylingKeys.DividerColor, "", -1);
            set.Bind(this.InitClientFinancialOverviewViewModel()).For(v => v.Title).To(vm => vm.Title).WithConversion(Mvx.IoCProvider.Resolve<IMvxValueCombiner>(), DescriptionKey, "", -1);
            set.Bind(this.InitClientFinancialOverviewViewModel()).For(v => v.BackButtonText).To(vm => vm.Title).WithConversion(Mvx.IoCProvider.Resolve<IMvxValueCombiner>(), OrderAndVisibilityTitleKey, "", -1);
        }
        #endregion

        #region Outlets
        /// <summary>
        /// Each Outlet has only a setter that stores into its field. The storyboard assigns them
        /// when the view loads, and the rest of the class reads the fields directly.
        /// </summary>
        [Outlet]
        private UITableView CfoOptionsTableView { set => _cfoOptionsTableView = value; }

        [Outlet]
        private ClientFinancialOverviewHeaderView ClientFinancialOverviewHeaderView { set => _clientFinancialOverviewHeaderView = value; }

        [Outlet]
        private UIView ClientFinancialOverviewSectionView { set => _clientFinancialOverviewSectionView = value; }

        [Outlet]
        private CiLabel DescriptionLabel { set => _descriptionLabel = value; }

        [Outlet]
        private CiLabel OrderAndVisibilityTitleLabel { set => _orderAndVisibilityTitleLabel = value; }

        [Outlet]
        private CiLabel PreviewLabel { set => _previewLabel = value; }

        [Outlet]
        private UIView PreviewSeparatorView { set => _previewSeparatorView = value; }

        [Outlet]
        private UIView TableViewClippingView { set => _tableViewClippingView = value; }
        #endregion

        #region Methods

        void ReleaseDesignerOutlets()
        {
        }
        #endregion
    }
}
