namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// The knockout part of a trade ticket (KnockoutTradeTicketViewModel), held by ITradeTicketViewModel.
    /// </summary>
    public interface IKnockoutTradeTicketViewModel
    {
    }
}
