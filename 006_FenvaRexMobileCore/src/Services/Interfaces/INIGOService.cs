namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// Follows the contract changes of a user whose account application is not in good order.
    /// </summary>
    public interface INIGOService
    {
        void Subscribe();

        void Unsubscribe();

        /// <summary>
        /// Whether the user's contract is pending (not in good order), which blocks trading.
        /// </summary>
        bool CheckIsNIGO();
    }
}
