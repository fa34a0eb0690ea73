/*
 * Builds price-alert list presentation objects. The constructor stores eight injected
 * dependencies, and Create passes all of them unchanged, with an optional market, to each new
 * PriceAlertsPO. Every list from one factory therefore shares the same builders, pool, actions and
 * messenger.
 */
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Commands.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Factories.PresentationObjects.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using MvvmCross.Plugin.Messenger;
using System.Runtime.CompilerServices;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.PriceAlerts.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.PriceAlerts
{
    public class PriceAlertsPOFactory : IPriceAlertsPOFactory
    {
        /// <summary>
        /// Held as instances, not as Funcs like NewsPOFactory's builders, so each PriceAlertsPO
        /// receives these same builder objects.
        /// </summary>
        private readonly IShowPriceAlertDetailsCommandBuilder _showPriceAlertDetailsCommandBuilder;
        private readonly IAddPriceAlertCommandBuilder _addPriceAlertCommandBuilder;
        private readonly IDeleteWithUndoPriceAlertCommandBuilder _deleteWithUndoPriceAlertCommandBuilder;
        /// <summary>
        /// One pool reference goes to every list built here, whether the list is for one market or
        /// for all of them.
        /// </summary>
        private readonly IPriceAlertPool _priceAlertPool;
        /// <summary>
        /// Handed on to every list rather than used here.
        /// </summary>
        private readonly IPriceAlertPOFactory _priceAlertPOFactory;
        private readonly IDeleteAlertAndHideSnackbarAction _deleteAlertAndHideSnackbarAction;
        /// <summary>
        /// An interface type, unlike the concrete TaskFactory that the market overview factories
        /// take.
        /// </summary>
        private readonly ITaskFactory _taskFactory;
        /// <summary>
        /// MvvmCross messenger, likewise passed to every list.
        /// </summary>
        private readonly IMvxMessenger _messenger;

        /// <summary>
        /// Parameters map one-to-one onto the fields; none is checked for null.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PriceAlertsPOFactory(
            IShowPriceAlertDetailsCommandBuilder showPriceAlertDetailsCommandBuilder,
             IAddPriceAlertCommandBuilder addPriceAlertCommandBuilder,
             IDeleteWithUndoPriceAlertCommandBuilder deleteWithUndoPriceAlertCommandBuilder,
             IPriceAlertPool priceAlertPool,
             IPriceAlertPOFactory priceAlertPOFactory,
             IDeleteAlertAndHideSnackbarAction deleteAlertAndHideSnackbarAction,
             ITaskFactory taskFactory,
             IMvxMessenger messenger)
        {
            _showPriceAlertDetailsCommandBuilder = showPriceAlertDetailsCommandBuilder;
            _addPriceAlertCommandBuilder = addPriceAlertCommandBuilder;
            _deleteWithUndoPriceAlertCommandBuilder = deleteWithUndoPriceAlertCommandBuilder;
            _priceAlertPool = priceAlertPool;
            _priceAlertPOFactory = priceAlertPOFactory;
            _deleteAlertAndHideSnackbarAction = deleteAlertAndHideSnackbarAction;
            _taskFactory = taskFactory;
            _messenger = messenger;
        }

        /// <summary>
        /// The alerts of the given market, or of every market when none is given.
        /// </summary>
        public IPriceAlertsPO Create(IMarketPO marketPO = null) => new PriceAlertsPO(marketPO, _showPriceAlertDetailsCommandBuilder, _addPriceAlertCommandBuilder,
            _deleteWithUndoPriceAlertCommandBuilder, _priceAlertPool, _priceAlertPOFactory, _deleteAlertAndHideSnackbarAction, _taskFactory, _messenger);
    }
}
