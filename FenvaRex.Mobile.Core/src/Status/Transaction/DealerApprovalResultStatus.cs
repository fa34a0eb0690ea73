namespace FenvaRex.Mobile.Core.Status.Transaction
{
    /// <summary>
    /// The outcome of a trade's dealer approval; Failed carries the failure to answer.
    /// </summary>
    public enum DealerApprovalResultStatus
    {
        NotNeeded,
        Accepted,
        Rejected,
        Failed
    }
}
