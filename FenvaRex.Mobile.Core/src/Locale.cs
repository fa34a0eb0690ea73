/*
 * Holds the resource keys that the V2 confirmation screens look up, grouped under the nested
 * textId class. Each constant's value is its own name, through nameof.
 */
namespace FenvaRex.Mobile.Core
{
    /// <summary>
    /// The keys of the texts (AppResources) that the V2 confirmation screens show.
    /// </summary>
    public static class Locale
    {
        public static class textId
        {
            /// <summary>
            /// Renaming any constant here also changes the key string it stands for, so the
            /// matching resource entry has to be renamed with it.
            /// </summary>
            public const string OrderConfirmation_Description_Show = nameof(OrderConfirmation_Description_Show);
            public const string OrderConfirmation_Description_DonTShow = nameof(OrderConfirmation_Description_DonTShow);
            public const string Sell = nameof(Sell);
            public const string Buy = nameof(Buy);
            public const string PriceChanged = nameof(PriceChanged);
            public const string CashEquityMaxParticipationReachedErrorTitleTemplate = nameof(CashEquityMaxParticipationReachedErrorTitleTemplate);
            public const string CashEquityMaxParticipationReachedErrorDescription = nameof(CashEquityMaxParticipationReachedErrorDescription);
            public const string CashEquityMaxParticipationReachedButtonLabel = nameof(CashEquityMaxParticipationReachedButtonLabel);
            public const string MinuteAbbreviation = nameof(MinuteAbbreviation);
            public const string SecondAbbreviation = nameof(SecondAbbreviation);
            public const string RfqOrderConfirmationTitle = nameof(RfqOrderConfirmationTitle);
        }
    }
}
