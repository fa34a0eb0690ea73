using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.PromoScreen.GetShareDealingAccount.Interfaces
{
    /// <summary>
    /// What callers of OpenReadMoreLinkAction use of it.
    /// </summary>
    public interface IOpenReadMoreLinkAction : IOpenWebLinkActionBase
    {
    }
}
