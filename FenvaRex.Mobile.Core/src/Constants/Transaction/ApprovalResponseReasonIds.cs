namespace FenvaRex.Mobile.Core.Constants.Transaction
{
    /// <summary>
    /// Why a dealer rejected a trade that needed approval.
    /// </summary>
    public static class ApprovalResponseReasonIds
    {
        public const int ROQTooSmall = 1;
        public const int BOQTooSmall = 2;
        public const int DirectionChanged = 3;
    }
}
