/*
 * Crypto variant of the margin-details card. On top of the base card it styles, labels, tags and
 * binds cash, equity, available-to-trade, margin, profit-and-loss, margin-indicator and crypto
 * value and PnL rows, plus a crypto balance header and a disclaimer, all taken from designer
 * outlets. When the base Initialize runs, it calls ApplyStyle, SetColors, SetTexts and
 * SetAccessibilityIdentifiers in that order, then Bind on a new binding set that is applied last.
 * Styling and fixed texts skip any outlet that is null, while accessibility identifiers are set on
 * each outlet without a null check.
 */
using System;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.Core.Views.ClientFinancialOverview;
using FenvaRex.Mobile.iOS.Controls;
using FenvaRex.Mobile.iOS.UILibrary.Extensions;
using FenvaRex.Mobile.Shared.Infrastructure;
using MvvmCross.Binding.BindingContext;
using UIKit;
using FenvaRex.Mobile.iOS.UILibrary;
using Foundation;
using FenvaRex.Mobile.Core.AbstractionsStubs;

namespace FenvaRex.Mobile.iOS.Views.ClientFinancialOverview
{
	/// <summary>
	/// Registers the class with the Objective-C runtime under this name so a storyboard or nib can
	/// create it.
	/// </summary>
	[Register("ClientFinancialCryptoMarginDetailsView")]
	public class ClientFinancialCryptoMarginDetailsView : ClientFinancialMarginDetails
	{
		public ClientFinancialCryptoMarginDetailsView()
		{
		}

		/// <summary>
		/// Used by the Xamarin runtime when the native view already exists, as when it is loaded
		/// from a nib; the handle is passed straight to the base.
		/// </summary>
		public ClientFinancialCryptoMarginDetailsView(IntPtr handle) : base(handle)
		{
		}

		/// <summary>
		/// Left empty: colors come from the label styles set in ApplyStyle.
		/// </summary>
		public override void SetColors()
		{
		}

		/// <summary>
		/// Replaces the base ApplyStyle, which calls Initialize. Because Initialize itself calls
		/// ApplyStyle, calling base.ApplyStyle here would re-enter Initialize and recurse without
		/// end.
		/// </summary>
		public override void ApplyStyle(bool animate = false)
		{
			// Section headers and the margin-indicator row use the light style, the other rows the
			// medium style, all at size 14; titles are white and most values grey.
			if (CryptoBalanceHeaderView != null)
				CryptoBalanceHeaderView.ApplyStyle(StyleHelper.CiLabelStyle.LightRegularWhite(14.0f));

			// The disclaimer is styled by its own ApplyStyle with no argument.
			if (CryptoDisclaimerView != null)
				CryptoDisclaimerView.ApplyStyle();

			if (CashLabel != null)
				CashLabel.ApplyStyle(StyleHelper.CiLabelStyle.MediumRegularWhite(14));

			if (CashValue != null)
				CashValue.ApplyStyle(StyleHelper.CiLabelStyle.MediumRegularGrey(14));

			if (EquityLabel != null)
				EquityLabel.ApplyStyle(StyleHelper.CiLabelStyle.MediumRegularWhite(14));

			if (EquityValue != null)
				EquityValue.ApplyStyle(StyleHelper.CiLabelStyle.MediumRegularWhite(14));

			if (AvailableToTradeLabel != null)
				AvailableToTradeLabel.ApplyStyle(StyleHelper.CiLabelStyle.MediumRegularWhite(14));

			if (AvailableToTradeValue != null)
				AvailableToTradeValue.ApplyStyle(StyleHelper.CiLabelStyle.MediumRegularGrey(14));

			if (MarginLabel != null)
				MarginLabel.ApplyStyle(StyleHelper.CiLabelStyle.MediumRegularWhite(14));

			if (MarginValue != null)
				MarginValue.ApplyStyle(StyleHelper.CiLabelStyle.MediumRegularGrey(14));

			if (ProfitAndLossLabel != null)
				ProfitAndLossLabel.ApplyStyle(StyleHelper.CiLabelStyle.MediumRegularWhite(14));

			if (ProfitAndLossValue != null)
				ProfitAndLossValue.ApplyStyle(StyleHelper.CiLabelStyle.MediumRegularGrey(14));

			if (CryptoValueTitleLabel != null)
				CryptoValueTitleLabel.ApplyStyle(StyleHelper.CiLabelStyle.MediumRegularWhite(14));

			if (CryptoPnlTitleLabel != null)
				CryptoPnlTitleLabel.ApplyStyle(StyleHelper.CiLabelStyle.MediumRegularWhite(14));

			if (CryptoValueLabel != null)
				CryptoValueLabel.ApplyStyle(StyleHelper.CiLabelStyle.MediumRegularGrey(14));

			if (CryptoPnlLabel != null)
				CryptoPnlLabel.ApplyStyle(StyleHelper.CiLabelStyle.MediumRegularGrey(14));

			if (MarginIndicatorLabel != null)
				MarginIndicatorLabel.ApplyStyle(StyleHelper.CiLabelStyle.LightRegularWhite(14.0f));

			if (MarginIndicatorValue != null)
				MarginIndicatorValue.ApplyStyle(StyleHelper.CiLabelStyle.LightRegularGrey(14.0f));

			if (SummaryHeaderView != null)
				SummaryHeaderView.ApplyStyle(StyleHelper.CiLabelStyle.LightRegularWhite(14.0f));
		}

		/// <summary>
		/// Runs the base Bind first, then adds OneWay bindings, so view-model properties flow into
		/// the labels and never back. Each title label binds to a localised title and each value
		/// label to its figure.
		/// </summary>
		protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, FenvaRex.Mobile.Core.ViewModels.ClientFinancialOverview.Interfaces.IClientFinancialOverviewViewModel> set)
		{
			base.Bind(set);

			set.Bind(CryptoBalanceHeaderView)
				.To(viewModel => viewModel.CryptoBalanceSectionTitle)
				.OneWay();

			set.Bind(CashLabel)
				.To(viewModel => viewModel.LocalisedBalanceTitle)
				.OneWay();

			set.Bind(CashValue)
				.To(viewModel => viewModel.Cash)
				.OneWay();

			set.Bind(EquityLabel)
				.To(viewModel => viewModel.LocalisedEquityTitle)
				.OneWay();

			set.Bind(EquityValue)
				.To(viewModel => viewModel.Equity)
				.OneWay();

			set.Bind(AvailableToTradeLabel)
				.To(viewModel => viewModel.LocalisedAvailableToTradeTitle)
				.OneWay();

			set.Bind(AvailableToTradeValue)
				.To(viewModel => viewModel.AvailableToTrade)
				.OneWay();

			set.Bind(MarginLabel)
				.To(viewModel => viewModel.LocalisedMarginTitle)
				.OneWay();

			set.Bind(MarginValue)
				.To(viewModel => viewModel.Margin)
				.OneWay();

			set.Bind(MarginIndicatorLabel)
				.To(viewModel => viewModel.LocalisedMarginIndicatorTitle)
				.OneWay();

			set.Bind(MarginIndicatorValue)
				.To(viewModel => viewModel.ClientMarginIndicatorPercentage)
				.OneWay();

			set.Bind(ProfitAndLossLabel)
				.To(viewModel => viewModel.LocalisedProfitAndLossTitle)
				.OneWay();

			set.Bind(ProfitAndLossValue)
				.To(viewModel => viewModel.ProfitAndLoss)
				.OneWay();

			set.Bind(SummaryHeaderView)
				.To(viewModel => viewModel.SummarySectionTitle)
				.OneWay();

			set.Bind(CryptoValueTitleLabel)
				.To(viewModel => viewModel.LocalisedCryptoValueTitle)
				.OneWay();

			set.Bind(CryptoValueLabel)
				.To(viewModel => viewModel.CryptoValue)
				.OneWay();

			set.Bind(CryptoPnlTitleLabel)
				.To(viewModel => viewModel.LocalisedCryptoPnlTitle)
				.OneWay();

			set.Bind(CryptoPnlLabel)
				.To(viewModel => viewModel.CryptoPnl)
				.OneWay();
		}

		/// <summary>
		/// Base SetTexts runs first; it calls AddCfoIsoLabel.
		/// </summary>
		protected override void SetTexts()
		{
			base.SetTexts();

			// The disclaimer is not bound, so this SetText call is the only source of its text in
			// this class.
			if (CryptoDisclaimerView != null)
				CryptoDisclaimerView.SetText(StringConstants.CryptoDisclaimer);

			// These fixed titles are written before Bind runs in Initialize, and the bindings to
			// localised titles then replace them whenever the view model supplies a value.
			// CryptoBalanceHeaderView gets no fixed text and shows only its bound title.
			if (SummaryHeaderView != null)
				SummaryHeaderView.Text = StringConstants.SummaryHeader;

			if (CashLabel != null)
				CashLabel.Text = StringConstants.CashTitle;

			if (EquityLabel != null)
				EquityLabel.Text = StringConstants.EquityTitle;

			if (AvailableToTradeLabel != null)
				AvailableToTradeLabel.Text = StringConstants.AvailableToTradeTitle;

			if (MarginLabel != null)
				MarginLabel.Text = StringConstants.MarginTitle;

			if (ProfitAndLossLabel != null)
				ProfitAndLossLabel.Text = StringConstants.ProfitAndLossTitle;

			if (CryptoValueTitleLabel != null)
				CryptoValueTitleLabel.Text = StringConstants.CryptoValueTitle;

			if (CryptoPnlTitleLabel != null)
				CryptoPnlTitleLabel.Text = StringConstants.CryptoPnlTitle;

			if (MarginIndicatorLabel != null)
				MarginIndicatorLabel.Text = StringConstants.MarginIndicatorTitle;
		}

		/// <summary>
		/// Base identifiers are set first, then each outlet gets its constant from
		/// ClientFinancialOverviewConstants so UI automation can find it. Unlike those in
		/// ApplyStyle and SetTexts, these calls do not check the outlet for null.
		/// </summary>
		protected override void SetAccessibilityIdentifiers()
		{
			base.SetAccessibilityIdentifiers();

			CryptoBalanceHeaderView.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.CryptoBalanceViewCardSectionTitleAutoId);
			CashLabel.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.CashViewCardTitleAutoId);
			CashValue.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.CashValueViewCardAutoId);
			EquityLabel.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.EquityViewCardTitleAutoId);
			EquityValue.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.EquityValueViewCardAutoId);
			AvailableToTradeLabel.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.AvailableToTradeViewCardTitleAutoId);
			AvailableToTradeValue.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.AvailableToTradeValueViewCardAutoId);
			MarginLabel.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.MarginViewCardTitleAutoid);
			MarginValue.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.MarginValueViewCardAutoId);
			ProfitAndLossLabel.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.ProfitAndLossViewCardTitleAutoId);
			ProfitAndLossValue.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.ProfitAndLossValueViewCardAutoId);
			SummaryHeaderView.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.SummarySectionTitleViewCardAutoId);
			CryptoValueTitleLabel.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.CryptoValueTitleViewCardAutoId);
			CryptoValueLabel.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.CryptoValueValueViewCardAutoId);
			CryptoPnlTitleLabel.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.CryptoPnlTitleViewCardAutoId);
			CryptoPnlLabel.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.CryptoPnlValueViewCardAutoId);
			MarginIndicatorLabel.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.MarginIndicatorTitleAutoId);
			MarginIndicatorValue.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.MarginIndicatorValueAutoId);
		}

		#region Designer Outlets

		/// <summary>
		/// Outlet properties are assigned when the nib or storyboard loads and stay null for any
		/// outlet left unconnected, which the null checks in ApplyStyle and SetTexts allow for.
		/// </summary>
		[Outlet]
		CiLabel AvailableToTradeLabel { set; get; }

		[Outlet]
		CiLabel AvailableToTradeValue { set; get; }

		[Outlet]
		CiLabel CashLabel { set; get; }

		[Outlet]
		CiLabel CashValue { set; get; }

		[Outlet]
		CiLabel CryptoBalanceHeaderView { set; get; }

		/// <summary>
		/// The only outlet of type CryptoDisclaimerView; it takes its own style and text rather
		/// than a CiLabel style and binding.
		/// </summary>
		[Outlet]
		CryptoDisclaimerView CryptoDisclaimerView { set; get; }

		[Outlet]
		CiLabel CryptoPnlLabel { set; get; }

		[Outlet]
		CiLabel CryptoPnlTitleLabel { set; get; }

		[Outlet]
		CiLabel CryptoValueLabel { set; get; }

		[Outlet]
		CiLabel CryptoValueTitleLabel { set; get; }

		[Outlet]
		CiLabel EquityLabel { set; get; }

		[Outlet]
		CiLabel EquityValue { set; get; }

		[Outlet]
		UIView FxBalanceSeparatorView { set; get; }

		[Outlet]
		CiLabel MarginIndicatorLabel { set; get; }

		[Outlet]
		CiLabel MarginIndicatorValue { set; get; }

		[Outlet]
		CiLabel MarginLabel { set; get; }

		[Outlet]
		CiLabel MarginValue { set; get; }

		[Outlet]
		CiLabel ProfitAndLossLabel { set; get; }

		[Outlet]
		CiLabel ProfitAndLossValue { set; get; }

		[Outlet]
		CiLabel SummaryHeaderView { set; get; }

		#endregion

		#region Xamarin Generated

		private void ReleaseDesignerOutlets()
		{
			
		}


		#endregion
	}
}
