using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Options.Interfaces
{
    public interface IKnockoutTransactionOptionFactory
    {
        /// <summary>
        /// Builds the ticket's knockout option for the side traded: none for a market that is no knockout market.
        /// </summary>
        IKnockoutTransactionOption CreateFromOptions(IMarket market, Direction direction, decimal? quantity);

        /// <summary>
        /// Drops what was built for the last market.
        /// </summary>
        void Rebuild();
    }
}
