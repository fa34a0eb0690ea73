namespace FenvaRex.Mobile.Core.Enums.Trade
{
    /// <summary>
    /// Whether the ticket's transaction can be placed; the place button binds to it.
    /// </summary>
    public enum TransactionPossibilityState
    {
        Possible,
        NotPossible,
        Impossible,
        Blocked,
        CandidateForPossibility
    }
}
