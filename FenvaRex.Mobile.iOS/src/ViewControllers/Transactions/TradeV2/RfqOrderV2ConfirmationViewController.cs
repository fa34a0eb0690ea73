/*
 * Confirms and submits a quote-request order in a modal dialog, with most of its look driven by
 * the view model's SubmitTransactionCommand. ViewDidLoad and StyleViews both make the order
 * summary table size rows automatically. Bind links the submit button, cancel button,
 * quote-request panel and timer label to the command's running and failure state, turning those
 * values into colours, text and visibility through converters. StyleViews then sets fonts and
 * button styling from the order kind, hides the separators when TradeCostsTableHidden has been
 * set, and hides submit on read-only screens. ReleaseDesignerOutlets disposes the outlets and
 * clears them.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.iOS.ViewControllers.Base;
using FenvaRex.Mobile.Core.ViewModels.TradeV2;
using MvvmCross.Presenters.Attributes;
using Foundation;
using UIKit;
using FenvaRex.Mobile.iOS.ViewControllers.Presenters;
using FenvaRex.Mobile.iOS.Animations.Animators.Base;
using FenvaRex.Mobile.iOS.UILibrary;
using MvvmCross.Commands;
using MvvmCross.Binding.BindingContext;
using FenvaRex.Mobile.iOS.Services.Theme.Wireframes.v2.ViewStyling;
using FenvaRex.Mobile.iOS.Resources.TableDataSource.Models;
using FenvaRex.Mobile.iOS.Resources.TableDataSource.Views;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.ViewModels.Portfolio;
using FenvaRex.Mobile.Core.ViewModels.TradeV2.Base;
using MvvmCross.Base;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2;
using FenvaRex.Mobile.iOS.Services.Theme;
using FenvaRex.Mobile.iOS.Resources.TableDataSource.Models.Base;
using FenvaRex.Mobile.Core.Services.TradeApi.Rfqv2;
using FenvaRex.Domain.TradingApiDTOs.Rfqv2;
using FenvaRex.Mobile.Core.Services;
using System.Reactive.Linq;
using FenvaRex.Mobile.iOS.Services.Formatter.Base;
using FenvaRex.Mobile.Core.Services.Logging;
using FenvaRex.Mobile.Core.ViewModels.Base;
using FenvaRex.Domain.Exception.Constants;
using FenvaRex.Domain.Exception.Models;
using FenvaRex.Mobile.iOS.Resources;
using FenvaRex.Domain.Extensions;
using FenvaRex.Mobile.Core.Services.Watchlists;
using FenvaRex.Mobile.iOS.Controls.Transactions;
using MvvmCross.Platforms.Ios.Presenters.Attributes;
using FenvaRex.Domain.Models;

namespace FenvaRex.Mobile.iOS.ViewControllers.Transactions.TradeV2
{
    /// <summary>
    /// Cross-dissolve modal over the current screen, used to confirm and submit a quote-request
    /// order.
    /// </summary>
    [MvxModalPresentation(Animated = true,
                    ModalTransitionStyle = UIModalTransitionStyle.CrossDissolve,
                    ModalPresentationStyle = UIModalPresentationStyle.OverCurrentContext)]
    [Register(nameof(RfqOrderV2ConfirmationViewController))]
    public class RfqOrderV2ConfirmationViewController : DetailViewControllerBase<RfqOrderV2ConfirmationViewModel>
    {
        #region Members

        /// <summary>
        /// Backs the write-only TradeCostsTableHidden; it stays false, leaving both separators
        /// visible, unless a caller sets the property.
        /// </summary>
        private bool _tradeCostsTableHidden;

        #endregion

        #region Properties

        /// <summary>
        /// Write-only; read only in StyleViews, so it must be set before views are styled to hide
        /// the separators.
        /// </summary>
        public bool TradeCostsTableHidden
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _tradeCostsTableHidden = value; }
        }

        #endregion

        #region Lifecycle
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void AfterLoad()
        {
            base.AfterLoad();
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ViewDidLoad()
        {
            // Set before base.ViewDidLoad so the table already uses automatic row heights when
            // loading and binding run.
            OrderSummaryTable.TableView.RowHeight = UITableView.AutomaticDimension;
            // This sets an estimate of zero height.
            OrderSummaryTable.TableView.EstimatedRowHeight = (float)CoreGraphics.CGSize.Zero.Height;

            base.ViewDidLoad();
        }

        #endregion

        #region View binding

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Bind(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, RfqOrderV2ConfirmationViewModel> set)
        {
            base.Bind(set);

            // The submit button shows loading while the submit command runs.
            set.Bind(SubmitTradeButton).For(v => v.IsLoading).To(vm => vm.SubmitTransactionCommand.IsExecuting);

            // The converter gets a pair as its parameter: the currency hedge account id as a
            // string and the localized confirmation title template. It applies them to vm.Title to
            // build the shown title.
            set.Bind(TitleLabel)
              .WithConversion(Converters.ApplyLocalizationCurrencyTemplate, (Core.Constants.CurrencyInstrumentType.CurrencyHedgeAccountId.ToString(), CommonStrings.RFQCurrencyConfirmationTitle)).For(v => v.Text).To(vm => vm.Title);

            // The separator's hidden state comes from the title text, passed through
            // VisibilityConverter and CiConverter.StringEmptyOrNull.
            set.Bind(TitleSeparatorView).WithConversion(VisibilityConverter).For(v => v.BindHidden()).To(vm => vm.Title).WithConversion(CiConverter.StringEmptyOrNull);
            
            // Cancel is disabled while a submit is running, so it cannot start while a submit is
            // in flight.
            set.Bind(CancelButton)
                .For(nameof(CancelButton.Enabled))
                .To(vm => vm.SubmitTransactionCommand.IsExecuting)
                .WithConversion(Converters.Invert);

            // A disabled UIControl sends no touch events, so with the Enabled binding above,
            // CancelCommand can run only while no submit is in flight.
            set.Bind(CancelButton)
                .For(v => v.BindTouchUpInside())
                .To(vm => vm.CancelCommand);

            // DialogView's background colour is bound here and again below from the loading state;
            // both bindings set the same property.
            set.Bind(DialogView).For(v => v.BindBackgroundColor()).To(vm => vm.OrderSummaryTableViewModel.ShouldHideRfqQuotePrice).WithConversion(ShouldHideRfqQuotePriceToBackgroundColor);

            // The panel colour follows the command's failure state through
            // ExceptionToBackgroundColor, so it can change once a submit fails.
            set.Bind(QuoteRequestView).For(v => v.BindBackgroundColor()).To(vm => vm.SubmitTransactionCommand.ExceptionOccurred).WithConversion(ExceptionToBackgroundColor);

            // The spinner is visible exactly while the submit command is executing and hidden the
            // rest of the time.
            set.Bind(QuoteRequestIndicator).For(v => v.BindVisible()).To(vm => vm.SubmitTransactionCommand.IsExecuting);

            // The label text is looked up from resources keyed by the label's accessibility
            // identifier, and changes when a submit fails.
            set.Bind(QuoteRequestLabel)
                .For(v => v.BindTextFromResource(nameof(QuoteRequestLabel.AccessibilityIdentifier)))
                .To(vm => vm.SubmitTransactionCommand.ExceptionOccurred)
                .WithConversion(ExceptionToQuoteRequestLabelText);

            // Each update to this binding or the earlier DialogView binding overwrites the colour,
            // so the last one to fire decides what is shown. The extra true is the converter
            // parameter.
            set.Bind(DialogView).For(v => v.BindBackgroundColor())
                      .To(vm => vm.SubmitTransactionCommand.IsExecuting)
                      .WithConversion(Converters.LoadingToBackgroundColorConverter, true);

            // Only the timer label's accessibility value changes here, not its visible text.
            // Screen readers get a message converted from the failure state.
            set.Bind(QuoteTimerLabel).For(v => v.AccessibilityValue).To(vm => vm.SubmitTransactionCommand.ExceptionOccurred).WithConversion(ExceptionToExpiryMessage);

            // Apply activates every binding described on the set so far; a description added after
            // this call would not be applied by it.
            set.Apply();

            // Button titles are set after bindings are applied.
            SetupTexts();
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void StyleViews(MvxFluentBindingDescriptionSet<IMvxBindingContextOwner, RfqOrderV2ConfirmationViewModel> set)
        {
            base.StyleViews(set);

            // The font and colour modifiers from here feed both the table button styling and the
            // label fonts below, so all of them share one size and colour scheme.
            var (fontModifier, colorModifier) = RetrieveStyleModifier();

            // Button styling depends on the order kind, so the view model must already be present
            // when styling runs.
            StylingRepository.AdaptButtonStyling(new StylingRepository.ButtonStylingVisitor(ViewModel.OrderKind), OrderSummaryTable.TableView, fontModifier, colorModifier);

            // The title uses the large size and the info label the medium size, both regular
            // weight, taken from the same font modifier.
            TitleLabel.FontStyle(fontModifier.LargeFontSize, FontWeight.Regular);
            InfoLabel.FontStyle(fontModifier.MediumFontSize, FontWeight.Regular);

            // Both separators share one flag, so they are always shown or hidden together.
            ConfirmationSeparatorView.Hidden = _tradeCostsTableHidden;
            EstimatedValuesSeparatorView.Hidden = _tradeCostsTableHidden;

            // Read-only screens get rounded panels and no submit button, leaving only cancel.
            if (ViewModel.IsReadOnly)
            {
                // The three panels get the same corner radius, so they look alike in read-only
                // mode.
                DialogView.Layer.CornerRadius = CornerRadius.BorderInset;
                QuoteRequestView.Layer.CornerRadius = CornerRadius.BorderInset;
                QuoteTimerView.Layer.CornerRadius = CornerRadius.BorderInset;

                // Submit is only ever hidden here, never shown again. On a screen that is not
                // read-only the button keeps whatever state it already had.
                SubmitTradeButton.Hidden = true;
            }

            // Set again after base styling, so nothing done in base.StyleViews keeps a different
            // row-height setting.
            OrderSummaryTable.TableView.RowHeight = UITableView.AutomaticDimension;
            OrderSummaryTable.TableView.EstimatedRowHeight = (float)CoreGraphics.CGSize.Zero.Height;
        }

        /// <summary>
        /// Runs at the end of Bind, after set.Apply. It passes the localized submit and cancel
        /// strings to the base ConfirmButtonSetTitles helper.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetupTexts()
        {
            ConfirmButtonSetTitles(CommonStrings.ButtonSubmit, CommonStrings.ButtonCancel);
        }

        [Outlet]
        private CiButton CancelButton { get; set; }

        [Outlet]
        private UIView ConfirmationSeparatorView { get; set; }

        [Outlet]
        private UIView DialogView { get; set; }

        [Outlet]
        private UIView EstimatedValuesSeparatorView { get; set; }

        [Outlet]
        private CiLabel InfoLabel { get; set; }

        [Outlet]
        private UIActivityIndicatorView QuoteRequestIndicator { get; set; }

        [Outlet]
        private CiLabel QuoteRequestLabel { get; set; }

        [Outlet]
        private UIView QuoteRequestView { get; set; }

        [Outlet]
        private CiLabel QuoteTimerLabel { get; set; }

        [Outlet]
        private UIView QuoteTimerView { get; set; }

        [Outlet]
        private CiButton SubmitTradeButton { get; set; }

        [Outlet]
        private CiLabel TitleLabel { get; set; }

        [Outlet]
        private UIView TitleSeparatorView { get; set; }

        /// <summary>
        /// The summary table's inner TableView is changed directly in ViewDidLoad and StyleViews,
        /// so the outlet must be connected before either runs.
        /// </summary>
        [Outlet]
        private CashEquityOrderSummaryTable OrderSummaryTable { get; set; }

        /// <summary>
        /// Each outlet is disposed and then set to null. The null-conditional calls let this run
        /// even when an outlet was never connected or has already been released.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ReleaseDesignerOutlets()
        {
            CancelButton?.Dispose();
            CancelButton = null;
            DialogView?.Dispose();
            DialogView = null;
            InfoLabel?.Dispose();
            InfoLabel = null;
            QuoteRequestIndicator?.Dispose();
            QuoteRequestIndicator = null;
            QuoteRequestLabel?.Dispose();
            QuoteRequestLabel = null;
            QuoteRequestView?.Dispose();
            QuoteRequestView = null;
            QuoteTimerLabel?.Dispose();
            QuoteTimerLabel = null;
            QuoteTimerView?.Dispose();
            QuoteTimerView = null;
            SubmitTradeButton?.Dispose();
            SubmitTradeButton = null;
            TitleLabel?.Dispose();
            TitleLabel = null;
            TitleSeparatorView?.Dispose();
            TitleSeparatorView = null;
            // Disposing the summary table also drops the inner table view that ViewDidLoad and
            // StyleViews configured. Neither method can run safely after this.
            OrderSummaryTable?.Dispose();
            OrderSummaryTable = null;
            ConfirmationSeparatorView?.Dispose();
            ConfirmationSeparatorView = null;
            EstimatedValuesSeparatorView?.Dispose();
            EstimatedValuesSeparatorView = null;
        }

    }
}
