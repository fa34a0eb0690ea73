/*
 * Shows the confirmation screen for a filled crypto order, built on the shared market chart
 * fragment base. InitializeViewFields looks up each view by resource id, and SetupColors,
 * SetupTexts, Bind and the event methods all use those fields, so it has to run before them.
 * Colors come from the view model's theme repository, and labels come from its localization
 * provider. Order values come from its presentation objects. Bind connects the buttons to view
 * model commands and gives the disclaimer views their data, while the close button is wired by
 * hand through the AttachEvents and DetachEvents pair.
 */
using System;
using System.Collections.Generic;
using Android.Content.Res;
using Android.OS;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Converters.Portfolio;
using FenvaRex.Mobile.Droid.Attributes.Presentation;
using FenvaRex.Mobile.Droid.Controls.Crypto;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Fragments.Charts;
using FenvaRex.Mobile.Droid.UILibrary;
using MvvmCross.Platforms.Android.Binding;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using SOLRIRO.TradeTicketV2.Application.ViewModels;
using Color = Android.Graphics.Color;
using SScrollView = Android.Widget.ScrollView;
using View = Android.Views.View;

namespace FenvaRex.Mobile.Droid.Fragments.Transactions.Orders
{
    [CiDetailPresentation(typeof(Core.ViewModels.ShellViewModel), AddToBackStack = true)]
    [Android.Runtime.Register("fenvarex.mobile.droid.fragments.CryptoOrderConfirmationFragment")]
    public class CryptoOrderConfirmationFragment : MarketSimpleChartFragmentBase<CryptoOrderConfirmationViewModel>
    {
        #region Fields

        private CiButton _doneButton;
        private CiButton _viewOrdersButton;
        /// <summary>
        /// Bound in Bind to ChangeChartVisibility, which the view model uses to toggle the chart.
        /// </summary>
        private CiButton _chartFloatingButton;
        private ImageButton _immediateCloseButton;
        private ConstraintLayout _fragmentOrderConfirmationConstraintLayout;
        private CiTextView _marketNameTextView;
        private CiTextView _detailsTextView;
        private CiTextView _topInfoTitleTextView;
        private CiTextView _orderIdLabelTextView;
        private CiTextView _orderIdValueTextView;
        private CiTextView _createdAtValueTextView;
        private CiTextView _accountIdLabelTextView;
        private CiTextView _accountIdValueTextView;
        /// <summary>
        /// The three disclaimer views take their data through DataContext assigned in Bind, not
        /// through the binding set.
        /// </summary>
        private CryptoDisclaimerView _cryptoDisclaimerView;
        private ZeroHashContactsView _zeroHashContactsView;
        private TransactionsAreFinalDisclaimerView _transactionsAreFinalDisclaimerView;
        private ImageView _orderFilledImage;
        private CiButton _readDisclosureButton;
        private View _feesSeparator;
        private CiTextView _feesTitle;
        private CiTextView _feesValue;
        private CiTextView _valueTitle;
        private CiTextView _valueActual;

        #endregion

        #region Methods

        /// <summary>
        /// Calls the base first and then tints the views this fragment owns, looking each color up
        /// by key in the theme repository and converting it with ToAndroidColor.
        /// </summary>
        protected override void SetupColors()
        {
            base.SetupColors();
            var theme = ViewModel.ThemeRepository;
            _fragmentOrderConfirmationConstraintLayout.SetBackgroundColor(theme["backgroundColor"].ToAndroidColor());
            _immediateCloseButton.SetColorFilter(theme["iconColor"].ToAndroidColor());
            // The tint is a single-color ColorStateList, so the image shows the same color in
            // every view state.
            _orderFilledImage.ImageTintList = ColorStateList.ValueOf(theme["buyDisabledPrimaryTextColor"].ToAndroidColor());
            _feesSeparator.SetBackgroundColor(theme["separatorColor"].ToAndroidColor());
        }

        /// <summary>
        /// Values are assigned once rather than bound, so these labels will not change if the view
        /// model's presentation objects change later. Localized strings come from
        /// LocalizationProvider keys, and order details come from the header, summary and order
        /// summary objects.
        /// </summary>
        protected override void SetupTexts()
        {
            _doneButton.Text = ViewModel.LocalizationProvider["TradeAgain"];
            _viewOrdersButton.Text = ViewModel.LocalizationProvider["ViewPositions"];
            _topInfoTitleTextView.Text = ViewModel.LocalizationProvider["OrderFillConfirmation"];
            _orderIdLabelTextView.Text = ViewModel.LocalizationProvider["OrderId"];
            _accountIdLabelTextView.Text = ViewModel.LocalizationProvider["AccountId"];
            _readDisclosureButton.Text = ViewModel.LocalizationProvider["ReadFullDisclosures"];
            _marketNameTextView.Text = ViewModel.CryptoOrderConfirmationSummaryPO.Market.Name;
            _orderIdValueTextView.Text = ViewModel.CryptoOrderConfirmationHeaderPO.OrderId;
            _createdAtValueTextView.Text = ViewModel.CryptoOrderConfirmationHeaderPO.LastChangedDateTime;
            _accountIdValueTextView.Text = ViewModel.CurrentTradingAccountCode;
            _feesTitle.Text = ViewModel.OrderSummaryPO.FeesValueLabel;
            _feesValue.Text = ViewModel.OrderSummaryPO.FeesValue;
            _valueTitle.Text = ViewModel.OrderSummaryPO.TotalValueLabel;
            _valueActual.Text = ViewModel.OrderSummaryPO.TotalValue;
            _orderFilledImage.SetImageDrawable(Context.GetDrawable(Resource.Drawable.upgrade_arrow));
        }

        /// <summary>
        /// Runs the base bindings first and then adds the bindings for this screen.
        /// </summary>
        protected override void Bind(
            MvvmCross.Binding.BindingContext.MvxFluentBindingDescriptionSet<MvvmCross.Platforms.Android.Views.IMvxFragmentView<CryptoOrderConfirmationViewModel>, CryptoOrderConfirmationViewModel>
                set)
        {
            base.Bind(set);
            // Ties the fragment's ChartVisible property to the view model, so whatever the base
            // does with ChartVisible follows the view model's value.
            set.Bind(this)
               .For(p => p.ChartVisible)
               .To(vm => vm.ChartVisible);

            set.Bind(_chartFloatingButton)
               .To(vm => vm.ChangeChartVisibility);

            set.Bind(_doneButton)
               .To(vm => vm.TradeAgainCommand);

            set.Bind(_viewOrdersButton)
               .To(vm => vm.NavigateToPositionsCommand);

            // OneTime means the summary is converted to formatted text once at bind time; later
            // changes to CryptoOrderConfirmationSummaryPO are not shown.
            set.Bind(_detailsTextView)
               .For(v => v.FormattedText)
               .To(po => po.CryptoOrderConfirmationSummaryPO)
               .WithConversion<CryptoOrderConfirmationSummaryToFormattedTextConverter>()
               .OneTime();

            set.Bind(_readDisclosureButton)
               .To(vm => vm.ShowDisclosureCommand);
            // The same button gets a second binding for its visibility, which is read only once
            // when binding is applied.
            set.Bind(_readDisclosureButton)
               .For(v => v.BindVisible())
               .To(vm => vm.IsShowFullDisclosureVisible)
               .OneTime();

            // Without OneTime, this binding keeps following changes to the view model's
            // ProceedsDisclaimer.
            set.Bind(_cryptoDisclaimerView)
               .For(p => p.ProceedsDisclaimer)
               .To(vm => vm.ProceedsDisclaimer);

            // The contacts view and the transactions-are-final view share the same
            // ZeroHashDisclaimer object, while the crypto disclaimer view gets the whole view
            // model.
            _zeroHashContactsView.DataContext = ViewModel.ZeroHashDisclaimer;

            _cryptoDisclaimerView.DataContext = ViewModel;

            _transactionsAreFinalDisclaimerView.DataContext = ViewModel.ZeroHashDisclaimer;
        }

        /// <summary>
        /// These resource ids tell the base class which layouts to inflate and where to place the
        /// content.
        /// </summary>
        protected override int FragmentId => Resource.Layout.fragment_order_confirmation_v2;

        protected override int FragmentContentViewId => Resource.Layout.fragment_order_confirmation_v2_content;

        protected override int FragmentContentViewContainerId => Resource.Id.shell_content;

        protected override bool IsBottomBarVisible => false;

        /// <summary>
        /// The base places the chart relative to the AccountReferenceLinearLayout view.
        /// </summary>
        protected override int ViewToPutChartUnderResourceId => Resource.Id.AccountReferenceLinearLayout;

        /// <summary>
        /// Names doneButton, the Trade Again button, as the main button for the base class.
        /// </summary>
        protected override int MainButtonResourceId => Resource.Id.doneButton;

        protected override int ConstraintLayoutForAnimationResourceId => Resource.Id.FragmentOrderConfirmationConstraintLayout;

        /// <summary>
        /// The iterator yields the base controls first and then the chart button and the two action
        /// buttons. It is lazy, so each enumeration builds the sequence again.
        /// </summary>
        protected override IEnumerable<View> KeyboardStateVolatileControls
        {
            get
            {
                foreach (var i in base.KeyboardStateVolatileControls)
                {
                    yield return i;
                }

                yield return ChartFloatingButton;
                yield return _viewOrdersButton;
                yield return _doneButton;
            }
        }

        /// <summary>
        /// Subscribes after the base, and DetachEvents removes the same named handler. A lambda
        /// here would make the -= in DetachEvents fail to unsubscribe.
        /// </summary>
        protected override void AttachEvents()
        {
            base.AttachEvents();
            _immediateCloseButton.Click += ImmediateCloseButtonOnClick;
        }

        protected override void DetachEvents()
        {
            base.DetachEvents();
            _immediateCloseButton.Click -= ImmediateCloseButtonOnClick;
        }

        /// <summary>
        /// Routes the close button's click to CloseCommand, since this button has no binding in
        /// Bind.
        /// </summary>
        private void ImmediateCloseButtonOnClick(object sender, EventArgs e)
        {
            ViewModel.CloseCommand.Execute();
        }

        /// <summary>
        /// Calls the base lookup first and then resolves each field from the inflated layout; an id
        /// missing from the layout leaves its field null.
        /// </summary>
        protected override void InitializeViewFields()
        {
            base.InitializeViewFields();
            _doneButton = FindViewById<CiButton>(Resource.Id.doneButton);
            _viewOrdersButton = FindViewById<CiButton>(Resource.Id.viewOrdersButton);
            _chartFloatingButton = FindViewById<CiButton>(Resource.Id.chart_floating_button);
            _immediateCloseButton = FindViewById<ImageButton>(Resource.Id.immediateCloseButton);
            _fragmentOrderConfirmationConstraintLayout = FindViewById<ConstraintLayout>(Resource.Id.FragmentOrderConfirmationConstraintLayout);
            _marketNameTextView = FindViewById<CiTextView>(Resource.Id.MarketNameLabelTextView);
            _feesSeparator = FindViewById<View>(Resource.Id.FeesSeparator);
            _detailsTextView = FindViewById<CiTextView>(Resource.Id.DetailsTextView);
            _topInfoTitleTextView = FindViewById<CiTextView>(Resource.Id.TopInfoTitle);
            _orderIdLabelTextView = FindViewById<CiTextView>(Resource.Id.OrderIdLabel);
            _orderIdValueTextView = FindViewById<CiTextView>(Resource.Id.OrderIdValue);
            _createdAtValueTextView = FindViewById<CiTextView>(Resource.Id.CreatedAtValue);
            _accountIdLabelTextView = FindViewById<CiTextView>(Resource.Id.AccountIdLabel);
            _accountIdValueTextView = FindViewById<CiTextView>(Resource.Id.AccountIdValue);
            _cryptoDisclaimerView = FindViewById<CryptoDisclaimerView>(Resource.Id.DisclaimerView);
            _zeroHashContactsView = FindViewById<ZeroHashContactsView>(Resource.Id.ZeroHashContacts);
            _transactionsAreFinalDisclaimerView = FindViewById<TransactionsAreFinalDisclaimerView>(Resource.Id.TransactionsAreFinal);
            _orderFilledImage = FindViewById<ImageView>(Resource.Id.OrderFilledImage);
            _readDisclosureButton = FindViewById<CiButton>(Resource.Id.ReadDisclosureButton);
            _feesTitle = FindViewById<CiTextView>(Resource.Id.FeesTitle);
            _feesValue = FindViewById<CiTextView>(Resource.Id.FeesValue);
            _valueTitle = FindViewById<CiTextView>(Resource.Id.ValueTitle);
            _valueActual = FindViewById<CiTextView>(Resource.Id.ValueActual);
        }
        #endregion
    }
}
