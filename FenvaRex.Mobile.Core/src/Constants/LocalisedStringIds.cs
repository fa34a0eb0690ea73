namespace FenvaRex.Mobile.Core.Constants
{
    /// <summary>
    /// The keys of the texts the command builders look up by id.
    /// </summary>
    public static class LocalisedStringIds
    {
        public const string AccountAddFundsButtonText = nameof(AccountAddFundsButtonText);
    }
}
