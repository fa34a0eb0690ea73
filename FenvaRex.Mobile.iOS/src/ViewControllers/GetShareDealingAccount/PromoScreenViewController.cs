/*
 * Builds a promo screen in code, with a table of promo items above a bottom strip that holds a
 * start-investing button. The table's source is bound to the view model's items and navigation
 * command. Both the button and the source's start-investing event run the same start-investing
 * command. The screen is shown as a child presentation for the shell view model. The title is set
 * from localized text both when the layout is built and again before binding.
 */
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.ViewModels.GetShareDealingAccount;
using FenvaRex.Mobile.iOS.UILibrary;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using Foundation;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using UIKit;

namespace FenvaRex.Mobile.iOS.ViewControllers.GetShareDealingAccount
{
    [MvxChildPresentation(ViewModelType = typeof(Core.ViewModels.ShellViewModel))]
    public class PromoScreenViewController : ViewControllerBase<PromoScreenViewModel>
    {
        /// <summary>
        /// Lets UI automation find the button; anything that locates it by this identifier stops
        /// finding it if the value changes.
        /// </summary>
        private const string StartInvestingButtonAccessibilityIdentifier = "StartInvesting";
        /// <summary>
        /// Only an estimate for self-sizing rows, in points. Because RowHeight is
        /// AutomaticDimension, each row's real height comes from its cell's constraints.
        /// </summary>
        private const int EstimatedRowHeight = 110;

        private UITableView _promoItemsTableView;
        private CiView _startInvestingSpaceView;
        private CiButton _startInvestingButton;

        protected override void CreateLayout()
        {
            Title = Localization.Common_Promo_Title;
            _promoItemsTableView = new UITableView();
            Add(_promoItemsTableView);

            _startInvestingSpaceView = new CiView();
            Add(_startInvestingSpaceView);

            _startInvestingButton = new CiButton();
            _startInvestingButton.AccessibilityIdentifier = StartInvestingButtonAccessibilityIdentifier;
            _startInvestingButton.SetHighlightedWithCustomAction(View.BaseBackground);
            _startInvestingSpaceView.Add(_startInvestingButton);
        }

        /// <summary>
        /// The table's bottom is tied to the strip's top, so the strip's height decides how much
        /// room the table gets. That height is the button's height plus 10 points above and 10
        /// below, so a 44-point button gives a 64-point strip. The button is also inset 9 points
        /// from each side.
        /// </summary>
        protected override void ApplyConstraints()
        {
            _promoItemsTableView
                .AtTopOf(View)
                .Left().EqualTo().LeftOf(View)
                .Right().EqualTo().RightOf(View)
                .Bottom().EqualTo().TopOf(_startInvestingSpaceView);

            _startInvestingSpaceView
                .AtBottomOf(View)
                .WithSameLeft(View)
                .WithSameRight(View);

            _startInvestingButton
                .AtTopOf(_startInvestingSpaceView, 10)
                .AtBottomOf(_startInvestingSpaceView, -10)
                .WithSameLeft(_startInvestingSpaceView, 9)
                .WithSameRight(_startInvestingSpaceView, -9);
        }

        protected override void StyleViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, PromoScreenViewModel> set)
        {
            _promoItemsTableView.BackgroundColor = UIColor.Clear;
            _promoItemsTableView.RowHeight = UITableView.AutomaticDimension;
            _promoItemsTableView.EstimatedRowHeight = EstimatedRowHeight;
            _promoItemsTableView.ThemeDrivenTableViewSeparatorStyle();
        }

        protected override void SetupTexts()
        {
            _startInvestingButton.SetTitle(Localization.Common_Promo_GenericCTA, UIControlState.Normal);
        }

        protected override void BeforeBinding()
        {
            base.BeforeBinding();
            Title = Localization.Common_Promo_Title;
        }

        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, PromoScreenViewModel> set)
        {
            var source = new PromoItemTableViewSource(this);

            // Registers the cell class under PromoItemCell; a table only dequeues cells for an
            // identifier registered this way, so the identifier the source asks for has to match.
            _promoItemsTableView.RegisterClassForCellReuse(typeof(PromoSingleItemTableViewCell), "PromoItemCell");

            set.Bind(source)
                .For(s => s.SelectionChangedCommand)
                .To(vm => vm.NavigateCommand);

            set.Bind(source)
                .For(s => s.ItemsSource)
                .To(viewModel => viewModel.PromoItems);

            // The source is attached after its bindings are declared, and ReloadData at the end of
            // Bind makes the table redraw from it.
            _promoItemsTableView.Source = source;

            // This source event and the button tap below both run StartInvestingCommand, so either
            // path starts the same flow.
            set.Bind(source)
                .For(x => x.StartInvestingTapped)
                .To(viewmodel => viewmodel.StartInvestingCommand);

            set.Bind(_startInvestingButton)
                .For("Tap")
                .To(viewmodel => viewmodel.StartInvestingCommand);

            _promoItemsTableView.ReloadData();
        }
    }
}
