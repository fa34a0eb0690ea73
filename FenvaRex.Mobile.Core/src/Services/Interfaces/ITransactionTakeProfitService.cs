using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// Works out the limit request's trigger from a take profit option.
    /// </summary>
    public interface ITransactionTakeProfitService
    {
        decimal? GetTriggerPrice(ITakeProfitSelectableTransactionOption takeProfitTransactionOption);
    }
}
