using FenvaRex.Domain.Models.Interfaces;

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
    }
}
