/*
 * Builds the bindable crypto order summary: formatted estimated value, fees and total, their
 * localized labels, and a collection of display rows. The constructor resolves the row collection
 * from the MvvmCross IoC container and calls Reset. Reset runs UpdateValue on the default summary,
 * then rebuilds an estimated-value row and a fees row from the strings just set. Callers can later
 * pass a new summary to UpdateValue to refresh the properties. Each setter raises change
 * notification only when the value actually differs.
 */
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Localization.Constants;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using FenvaRex.Mobile.Core.PresentationObjects.TradeV2.Interfaces;
using MvvmCross;
using Newtonsoft.Json;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.TradeV2
{
    public partial class CryptoOrderSummaryV2PO : POBase, ICryptoOrderSummaryV2PO
    {
        /// <summary>
        /// Passed to UpdateValue on every Reset, including the one the constructor triggers, so it
        /// is read for the object's whole lifetime.
        /// </summary>
        private readonly ICryptoOrderSummaryV2 _defaultOrderSummary;
        private readonly ILocalizationProvider _localizationProvider;

        private string estimatedValue;
        private string estimatedValueLabel;
        private Money fees;
        private string feesValue;
        private string feesValueLabel;
        private string totalValue;
        private string totalValueLabel;
        /// <summary>
        /// The field itself is readonly; only its contents are swapped when Reset clears and
        /// refills it.
        /// </summary>
        private readonly ICiObservableCollection<IOrderSummaryItemPO> summaryItems;

        [MethodImpl(MethodImplOptions.NoInlining)] public CryptoOrderSummaryV2PO(ICryptoOrderSummaryV2 defaultOrderSummary, ILocalizationProvider localizationProvider)
        {
            _defaultOrderSummary = defaultOrderSummary;
            _localizationProvider = localizationProvider;
            // This must run before Reset, because Reset calls Clear and AddRange on this
            // collection. Swapping the two lines would leave the field null at Clear.
            summaryItems = Mvx.IoCProvider.Resolve<ICiObservableCollection<IOrderSummaryItemPO>>();
            // Fills every property and both rows, so a new instance binds with the default
            // summary's values straight away.
            Reset();
        }

        public string EstimatedValue
        {
            get => estimatedValue;
            [MethodImpl(MethodImplOptions.NoInlining)] private set
            {
                // SetProperty returns true only when the stored string actually changes. For
                // example, going from null to a formatted value raises notification for both
                // EstimatedValue and IsEstimatedValueTitleVisible, while setting the same string
                // again raises neither.
                if (SetProperty(ref estimatedValue, value))
                    RaisePropertyChanged(nameof(IsEstimatedValueTitleVisible));
            }
        }

        public string EstimatedValueLabel
        {
            get => estimatedValueLabel;
            [MethodImpl(MethodImplOptions.NoInlining)] private set => SetProperty(ref estimatedValueLabel, value);
        }

        /// <summary>
        /// Keeps the raw Money behind the formatted fees. Reset reads it again to format the fees
        /// row's label.
        /// </summary>
        public Money Fees
        {
            get => fees;
            [MethodImpl(MethodImplOptions.NoInlining)] private set => SetProperty(ref fees, value);
        }

        public string FeesValue
        {
            get => feesValue;
            [MethodImpl(MethodImplOptions.NoInlining)] private set => SetProperty(ref feesValue, value);
        }

        public string FeesValueLabel
        {
            get => feesValueLabel;
            [MethodImpl(MethodImplOptions.NoInlining)] private set => SetProperty(ref feesValueLabel, value);
        }

        public string TotalValue
        {
            get => totalValue;
            [MethodImpl(MethodImplOptions.NoInlining)] private set => SetProperty(ref totalValue, value);
        }

        public string TotalValueLabel
        {
            get => totalValueLabel;
            [MethodImpl(MethodImplOptions.NoInlining)] private set => SetProperty(ref totalValueLabel, value);
        }

        /// <summary>
        /// Computed from EstimatedValue; its change notification is raised when EstimatedValue
        /// changes.
        /// </summary>
        public bool IsEstimatedValueTitleVisible { [MethodImpl(MethodImplOptions.NoInlining)] get => EstimatedValue != null; }

        /// <summary>
        /// Fixed at Crypto; this type has no way to change it.
        /// </summary>
        public OrderSummaryType OrderSummaryType { [MethodImpl(MethodImplOptions.NoInlining)] get; } = OrderSummaryType.Crypto;

        public ICiObservableCollection<IOrderSummaryItemPO> SummaryItems { [MethodImpl(MethodImplOptions.NoInlining)] get => summaryItems; }

        /// <summary>
        /// Any of EstimatedValue, TotalValue, FeesValue and FeesValueLabel becomes null when its
        /// source is empty. The default of zero decimal places formats values as whole numbers, so
        /// callers showing fractions must pass the account precision.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void UpdateValue(ICryptoOrderSummaryV2 orderSummary, int decimalPlaces = 0)
        {
            // Fees is set first.
            Fees = orderSummary.Fees;
            EstimatedValue = orderSummary.EstimatedValue.FormatLocalizedValue(decimalPlaces, _localizationProvider);
            TotalValue = orderSummary.TotalValue.FormatLocalizedValue(decimalPlaces, _localizationProvider);
            // FeesValue and FeesValueLabel both format the same Money that was just stored in
            // Fees, so the three always describe one fee amount.
            FeesValue = orderSummary.Fees.FormatChargeAmount(decimalPlaces, _localizationProvider);
            // Both labels are fetched from the localization provider on every call rather than
            // cached.
            EstimatedValueLabel = _localizationProvider.GetText(LocalizationKeys.OrderConfirmationEstimatedValueLabel);
            FeesValueLabel = orderSummary.Fees.FormatChargeAmountLabel(_localizationProvider);
            TotalValueLabel = _localizationProvider.GetText(LocalizationKeys.OrderConfirmationTotalValueLabel);
        }

        /// <summary>
        /// Reset clears the collection and rebuilds the two rows.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)] public void Reset()
        {
            // No decimalPlaces argument is passed, so the default summary is always formatted with
            // zero decimal places.
            UpdateValue(_defaultOrderSummary);
            // Rows copy the current strings; later UpdateValue calls do not change them.
            summaryItems.Clear();
            // Row one pairs EstimatedValueLabel with EstimatedValue. Row two formats its label
            // from Fees with the same call UpdateValue used for FeesValueLabel, so the label text
            // matches that property.
            summaryItems.AddRange(new[] {
                new OrderConfirmationOrderSummaryItemPO(
                    EstimatedValueLabel,
                    LabelStyle.TradeOrderSummarySegmentTitle,
                    EstimatedValue,
                    LabelStyle.TradeOrderSummarySegmentValue),
                new OrderConfirmationOrderSummaryItemPO(
                    Fees.FormatChargeAmountLabel(_localizationProvider),
                    LabelStyle.TradeOrderSummarySegmentTitle,
                    FeesValue,
                    LabelStyle.TradeOrderSummarySegmentValue)
            });
        }
    }
}
