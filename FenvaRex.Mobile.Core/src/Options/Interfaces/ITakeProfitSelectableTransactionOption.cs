using FenvaRex.Domain.Interfaces.Validators;

namespace FenvaRex.Mobile.Core.Options.Interfaces
{
    /// <summary>
    /// The take-profit (limit) of a trade or order.
    /// </summary>
    public interface ITakeProfitSelectableTransactionOption : ISelectableTransactionLimitOption, ITakeProfitProperties, ITakeProfitTransactionOption
    {
    }
}
