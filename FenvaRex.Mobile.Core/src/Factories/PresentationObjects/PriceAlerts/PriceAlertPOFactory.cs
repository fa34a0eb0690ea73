/*
 * Makes price alert list entries of two kinds. One wraps an alert together with the shared
 * formatted text factory, and the other is a footer that carries the given add command.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.PriceAlerts
{
    /// <summary>
    /// Builds a single price alert presentation object, using the formatted text factory for its
    /// display text.
    /// </summary>
    public class PriceAlertPOFactory : IPriceAlertPOFactory
    {
        private readonly IFormattedTextFactory _formattedTextFactory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlertPOFactory(
            IFormattedTextFactory formattedTextFactory)
        {
            _formattedTextFactory = formattedTextFactory;
        }

        /// <summary>
        /// Each call builds a new object. The same formatted text factory instance goes to every
        /// alert item, and true is always passed as the third argument.
        /// </summary>
        public IPriceAlertItemPO Get(IPriceAlert priceAlert) => new PriceAlertPO(priceAlert, _formattedTextFactory, true);

        /// <summary>
        /// The footer needs no alert or formatter, only the command it is given.
        /// </summary>
        public IPriceAlertItemPO GetCreateNewAlertFooter(IMvxCommand addAlertCommand) => new PriceAlertFooterPO(addAlertCommand);
    }
}
