/*
 * Holds the string keys that name snackbar messages, so senders and listeners refer to one
 * constant rather than repeating literals. Nearly every value comes from nameof, so its text
 * equals the constant's own name; for example, NoInternetConnection holds "NoInternetConnection".
 * AlertStateChanged is the one exception.
 */
namespace FenvaRex.Mobile.Core.Constants
{
    public static class SnackbarKeys
    {
        //base ones
        public const string NoInternetConnection = nameof(NoInternetConnection);

        public const string PositionHasBeenUpdated = nameof(PositionHasBeenUpdated);
        /// <summary>
        /// Its value does not match its name: a listener comparing against the literal
        /// "AlertStateChanged" never matches, so compare against this constant instead.
        /// </summary>
        public const string AlertStateChanged = "AlertHasBeenUpdated";
        public const string TransactionHasBeenUpdated = nameof(TransactionHasBeenUpdated);

        /// <summary>
        /// The order keys are kept apart by their V2 prefix, so a listener keyed on
        /// OrderHasBeenCancelled does not receive OrderV2HasBeenCancelled, and the reverse also
        /// holds.
        /// </summary>
        public const string OrderStateChanged = nameof(OrderStateChanged);
        public const string OrderV2HasBeenSubmitted = nameof(OrderV2HasBeenSubmitted);
        public const string OrderV2HasBeenFilled = nameof(OrderV2HasBeenFilled);
        public const string OrderV2HasBeenRejected = nameof(OrderV2HasBeenRejected);
        public const string OrdersHasBeenUpdated = nameof(OrdersHasBeenUpdated);
        public const string OrderHasBeenCancelled = nameof(OrderHasBeenCancelled);
        public const string OrderV2HasBeenCancelled = nameof(OrderV2HasBeenCancelled);
        public const string OrderV2IsCancelling = nameof(OrderV2IsCancelling);
        public const string OrderRequestV2HasBeenRejected = nameof(OrderRequestV2HasBeenRejected);
        /// <summary>
        /// This is a separate key from OrderHasBeenCancelled, so each of the two can be shown or
        /// handled on its own.
        /// </summary>
        public const string OrderHasBeenCancelledFromConfirmation = nameof(OrderHasBeenCancelledFromConfirmation);

        public const string FeedbackHasBeenSent = nameof(FeedbackHasBeenSent);

        //inside app
        public const string QuickTradeInfoSnackbar = nameof(QuickTradeInfoSnackbar);
        public const string QuickClosePositionMarketCloseError = nameof(QuickClosePositionMarketCloseError);
        public const string PositionClosedSuccessfully = nameof(PositionClosedSuccessfully);
        public const string ErrorDuringProcessingRequest = nameof(ErrorDuringProcessingRequest);

        /// <summary>
        /// This is distinct from PositionClosedSuccessfully, so each key can carry its own message.
        /// </summary>
        public const string PositionClosedSuccessfullyFromConfirmation = nameof(PositionClosedSuccessfullyFromConfirmation);

        //inbox
        public const string InboxCampaignHasBeenRemoved = nameof(InboxCampaignHasBeenRemoved);

        public const string CloseChartTradeError = nameof(CloseChartTradeError);

        /// <summary>
        /// The successful and failed outcomes of an account switch use two keys, so each outcome
        /// can show a different message.
        /// </summary>
        public const string AccountSwitched = nameof(AccountSwitched);
        public const string AccountSwitchedFailed = nameof(AccountSwitchedFailed);

        public const string QuoteTimeExpired = nameof(QuoteTimeExpired);
    }
}
