using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.PromoScreen.GetShareDealingAccount.Interfaces
{
    /// <summary>
    /// What callers of OpenStartInvestingLinkAction use of it.
    /// </summary>
    public interface IOpenStartInvestingLinkAction : IOpenWebLinkActionBase
    {
    }
}
