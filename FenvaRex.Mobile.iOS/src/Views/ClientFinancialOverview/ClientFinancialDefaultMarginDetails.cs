/*
 * Default, non-crypto margin-details card: it styles, labels, tags and binds a summary header and
 * the cash, equity, available-to-trade, margin, profit-and-loss and margin-indicator rows from
 * designer outlets. The base Initialize calls ApplyStyle, SetColors (the base's empty version
 * here), SetTexts and SetAccessibilityIdentifiers in that order, then Bind on a new binding set
 * that it applies. ApplyStyle checks each outlet for null, while SetTexts and
 * SetAccessibilityIdentifiers use the outlets directly.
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
	/// Exposes the class to the Objective-C runtime under this name so a nib or storyboard can
	/// instantiate it.
	/// </summary>
	[Register("ClientFinancialDefaultMarginDetails")]
	public class ClientFinancialDefaultMarginDetails : ClientFinancialMarginDetails
	{
		public ClientFinancialDefaultMarginDetails()
		{
		}

		/// <summary>
		/// Called by the Xamarin runtime when a native instance already exists, such as one loaded
		/// from a nib.
		/// </summary>
		public ClientFinancialDefaultMarginDetails(IntPtr handle) : base(handle)
		{
		}

		/// <summary>
		/// Base identifiers come first, then one constant per outlet for UI automation. This card
		/// has no crypto rows, and its summary header is SummaryHeaderLabel rather than the crypto
		/// card's SummaryHeaderView.
		/// </summary>
		protected override void SetAccessibilityIdentifiers()
		{
			base.SetAccessibilityIdentifiers();

			AvailableToTradeLabel.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.AvailableToTradeViewCardTitleAutoId);
			AvailableToTradeValue.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.AvailableToTradeValueViewCardAutoId);
			CashLabel.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.CashViewCardTitleAutoId);
			CashValue.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.CashValueViewCardAutoId);
			EquityLabel.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.EquityViewCardTitleAutoId);
			EquityValue.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.EquityValueViewCardAutoId);
			MarginIndicatorLabel.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.MarginIndicatorTitleAutoId);
			MarginIndicatorValue.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.MarginIndicatorValueAutoId);
			MarginLabel.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.MarginViewCardTitleAutoid);
			MarginValue.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.MarginValueViewCardAutoId);
			ProfitAndLossLabel.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.ProfitAndLossViewCardTitleAutoId);
			ProfitAndLossValue.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.ProfitAndLossValueViewCardAutoId);
			SummaryHeaderLabel.SetAccessibilityIdentifier(ClientFinancialOverviewConstants.SummarySectionTitleViewCardAutoId);
		}

		/// <summary>
		/// Overrides the base ApplyStyle, which would start Initialize. Since Initialize calls this
		/// method, it must not call base.ApplyStyle or the two would recurse.
		/// </summary>
		public override void ApplyStyle(bool animate = false)
		{
			// Titles use the white medium style and values the grey one, all at size 14; the
			// margin-indicator row and summary header use the light style.
			if (CashLabel != null)
				CashLabel.ApplyStyle(StyleHelper.CiLabelStyle.MediumRegularWhite(14));

			if (CashValue != null)
				CashValue.ApplyStyle(StyleHelper.CiLabelStyle.MediumRegularGrey(14));

			if (EquityLabel != null)
				EquityLabel.ApplyStyle(StyleHelper.CiLabelStyle.MediumRegularWhite(14));

			if (EquityValue != null)
				EquityValue.ApplyStyle(StyleHelper.CiLabelStyle.MediumRegularGrey(14));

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

			if (MarginIndicatorLabel != null)
				MarginIndicatorLabel.ApplyStyle(StyleHelper.CiLabelStyle.LightRegularWhite(14.0f));

			if (MarginIndicatorValue != null)
				MarginIndicatorValue.ApplyStyle(StyleHelper.CiLabelStyle.LightRegularGrey(14.0f));

			if (SummaryHeaderLabel != null)
				SummaryHeaderLabel.ApplyStyle(StyleHelper.CiLabelStyle.LightRegularWhite(14.0f));
		}

		/// <summary>
		/// Base bindings are added first; all are OneWay, so label text follows the view model and
		/// is never written back.
		/// </summary>
		protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, FenvaRex.Mobile.Core.ViewModels.ClientFinancialOverview.Interfaces.IClientFinancialOverviewViewModel> set)
		{
			base.Bind(set);

			// The summary header binds to SummarySectionTitle, which replaces the fixed
			// SummaryHeader text from SetTexts once the view model provides it.
			set.Bind(SummaryHeaderLabel)
				.To(viewModel => viewModel.SummarySectionTitle)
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
		}

		/// <summary>
		/// Base SetTexts runs first; it calls AddCfoIsoLabel.
		/// </summary>
		protected override void SetTexts()
		{
			base.SetTexts();

			// Unlike ApplyStyle, these assignments do not check for null, so every outlet used
			// here must be connected before Initialize runs. They come before Bind in Initialize,
			// so the bound localised titles take over when available.
			SummaryHeaderLabel.Text = StringConstants.SummaryHeader;
			CashLabel.Text = StringConstants.CashTitle;
			EquityLabel.Text = StringConstants.EquityTitle;
			AvailableToTradeLabel.Text = StringConstants.AvailableToTradeTitle;
			MarginLabel.Text = StringConstants.MarginTitle;
			ProfitAndLossLabel.Text = StringConstants.ProfitAndLossTitle;
			MarginIndicatorLabel.Text = StringConstants.MarginIndicatorTitle;
		}

		#region Designer Outlets

		/// <summary>
		/// Filled in when the nib or storyboard loads; an unconnected outlet stays null.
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
		CiLabel EquityLabel { set; get; }

		[Outlet]
		CiLabel EquityValue { set; get; }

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
		CiLabel SummaryHeaderLabel { set; get; }

		#endregion

		#region Xamarin Generated

		private void ReleaseDesignerOutlets()
		{
			
		}


		#endregion
	}
}
