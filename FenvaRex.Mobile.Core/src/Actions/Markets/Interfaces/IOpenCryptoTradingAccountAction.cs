using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Markets.Interfaces
{
    /// <summary>
    /// Opens the page where the user enables crypto trading on their account.
    /// </summary>
    public interface IOpenCryptoTradingAccountAction : IOpenWebLinkActionBase
    {
    }
}
