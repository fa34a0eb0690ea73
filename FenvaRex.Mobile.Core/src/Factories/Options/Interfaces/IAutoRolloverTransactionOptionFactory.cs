using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Options.Interfaces
{
    public interface IAutoRolloverTransactionOptionFactory
    {
        /// <summary>
        /// Builds the auto-rollover option of the market traded.
        /// </summary>
        void CreateFromOptions(IMarket market);

        /// <summary>
        /// Drops what was built for the last market.
        /// </summary>
        void Rebuild();

        /// <summary>
        /// The market's auto-rollover option, selected as the position has it.
        /// </summary>
        IAutoRolloverSelectableTransactionOption Create(IMarket market, bool isSelected);
    }
}
