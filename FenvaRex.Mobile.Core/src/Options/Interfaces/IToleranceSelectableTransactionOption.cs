using FenvaRex.Mobile.Core.Interfaces;

namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// The tolerance choice of an order (ToleranceSelectableTransactionOption).
    /// </summary>
    public interface IToleranceSelectableTransactionOption : ITransactionOption, ISelectableTransactionOption, IDirtyStateOwner
    {
    }
}
