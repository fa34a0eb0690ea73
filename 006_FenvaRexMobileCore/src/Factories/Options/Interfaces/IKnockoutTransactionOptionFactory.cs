using FenvaRex.Domain.Enums;

namespace FenvaRex.Mobile.Core.Factories.Options.Interfaces
{
    public interface IKnockoutTransactionOptionFactory
    {
        /// <summary>
        /// Builds the ticket's knockout option for the side traded.
        /// </summary>
        void CreateFromOptions(Direction direction);

        /// <summary>
        /// Drops what was built for the last market.
        /// </summary>
        void Rebuild();
    }
}
