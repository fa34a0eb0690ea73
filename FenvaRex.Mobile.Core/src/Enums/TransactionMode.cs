namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// What a transaction option is filled in for.
    /// </summary>
    public enum TransactionMode
    {
        Edit,

        Create
    }
}
