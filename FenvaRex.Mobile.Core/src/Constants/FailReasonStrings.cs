namespace FenvaRex.Mobile.Core.Constants
{
    /// <summary>
    /// Why a close of positions was refused before any request went out.
    /// </summary>
    public static class FailReasonStrings
    {
        public const string FailReasonClosePositionNoValidJurisdiction = "ClosePositionNoValidJurisdiction";
        public const string FailReasonClosePositionNoValidOpenPosition = "ClosePositionNoValidOpenPosition";
    }
}
