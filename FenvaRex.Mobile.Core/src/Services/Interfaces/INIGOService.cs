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

        /// <summary>
        /// A placed trade the server refused because the user's account is not in good order.
        /// </summary>
        bool IsNIGOResponse(FenvaRex.Mobile.Core.Actions.Trade.Interfaces.ITradeResponse response);

        /// <summary>
        /// Shows the NIGO message when the user's contract is NIGO.
        /// </summary>
        System.Threading.Tasks.Task ShowNIGOMessageIfNeededAsync();
    }
}
