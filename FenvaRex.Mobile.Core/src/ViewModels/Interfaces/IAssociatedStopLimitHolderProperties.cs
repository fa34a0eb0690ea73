using FenvaRex.Domain.Models.Interfaces.Base;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// A screen handed the transaction whose stop/limit orders it shows.
    /// </summary>
    public interface IAssociatedStopLimitHolderProperties
    {
        ITransactionResultBase AssociatedStopLimitHolder { set; }
    }
}
