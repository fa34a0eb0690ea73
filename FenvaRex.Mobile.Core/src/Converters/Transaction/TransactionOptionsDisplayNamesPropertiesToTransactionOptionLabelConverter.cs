/*
 * Abstract base for converters that turn the display-name properties of transaction options into a
 * label string. Each subclass passes its label texts to one of two constructors, and the
 * localization provider is injected later through Inject.
 */
using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.Constants.Resources;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Transaction
{
    public abstract class
        TransactionOptionsDisplayNamesPropertiesToTransactionOptionLabelConverter
        : MvxValueConverter<ITransactionOptionsDisplayNamesProperties, string>,
            IInjector<ILocalizationProvider>
    {
        private readonly string _nfaLabel;
        private readonly string _nonNfaLabel;
        /// <summary>
        /// Only the three-argument constructor sets this field; with the two-argument constructor
        /// it stays null.
        /// </summary>
        private readonly string _nonNfaTrailingDistanceLabel;

        /// <summary>
        /// Labels are stored exactly as given, with no null checks.
        /// </summary>
        protected TransactionOptionsDisplayNamesPropertiesToTransactionOptionLabelConverter(
            string nonNfaLabel, string nonNfaTrailingDistanceLabel, string nfaLabel)
        {
            _nonNfaLabel = nonNfaLabel;
            _nonNfaTrailingDistanceLabel = nonNfaTrailingDistanceLabel;
            _nfaLabel = nfaLabel;
        }

        /// <summary>
        /// For subclasses that have no separate trailing distance label.
        /// </summary>
        protected TransactionOptionsDisplayNamesPropertiesToTransactionOptionLabelConverter(
            string nonNfaLabel, string nfaLabel)
        {
            _nonNfaLabel = nonNfaLabel;
            _nfaLabel = nfaLabel;
        }

        public void Inject(ILocalizationProvider service)
        {
            _localizationProvider = service;
        }

        private ILocalizationProvider _localizationProvider;
    }
}
