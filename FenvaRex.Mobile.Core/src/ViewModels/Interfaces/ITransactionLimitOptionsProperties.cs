using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// A screen whose stop/limit options the transaction options validator checks.
    /// </summary>
    public interface ITransactionLimitOptionsProperties
    {
        ITakeProfitSelectableTransactionOption TakeProfitOption { get; }

        IStopLossSelectableTransactionOption StopLossOption { get; }
    }
}
