/*
 * Turns a transaction type into a localized button label.
 */
using System.Globalization;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using MvvmCross.Converters;

namespace FenvaRex.Mobile.Core.Converters.Trade;

public class TransactionTypeToButtonStringConverter : MvxValueConverter<TransactionType, string>
{
    private readonly ILocalizationProvider _localizationProvider;

    public TransactionTypeToButtonStringConverter()
    {
        // The provider is read from the static locator once, at construction, so the locator must
        // be set before this converter is created.
        _localizationProvider = LocalizationProviderLocator.LocalizationProvider;
    }

    protected override string Convert(TransactionType value, Type targetType, object parameter, CultureInfo culture)
    {
        string translationKey = GetTranslationKey(value);

        if (translationKey is null)
        {
            return string.Empty;
        }

        return _localizationProvider[translationKey];
    }

    /// <summary>
    /// Disabled carries its own text, which is then looked up as a translation key like the fixed
    /// ones. Unknown types give null, which Convert turns into an empty string.
    /// </summary>
    private string GetTranslationKey(TransactionType type) =>
        type switch
        {
            TransactionType.BuyTrade => "TransactionTypeToButtonStringConverterBuyTrade",
            TransactionType.SellTrade => "TransactionTypeToButtonStringConverterSellTrade",
            TransactionType.BuyOrder => "TransactionTypeToButtonStringConverterBuyOrder",
            TransactionType.SellOrder => "TransactionTypeToButtonStringConverterSellOrder",
            TransactionType.Disabled(var disabledText) => disabledText,
            _ => null
        };
}
