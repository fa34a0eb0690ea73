/*
 * Prepares the price alert details screen from its navigation parameter. It gives the data context
 * the market, a direction selection for price alerts and expiry options built from a default
 * period. A positive alert id loads that alert from the pool, marks the screen as an update and
 * seeds the expiry options with the alert's own expiry. Any other id marks the screen as a create,
 * and the expiry options are then built again from the default.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MapsterMapper;
using FenvaRex.Domain.Repositories.Interfaces;
using Mapster;
using System.Threading;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.Trade;
using FenvaRex.Mobile.Core.PresentationObjects.Market;
using FenvaRex.Mobile.Core.PresentationObjects.Trade;

namespace FenvaRex.Mobile.Core.Actions.PriceAlerts
{
    public class InitializePriceAlertDetailsAction : GuardedDataContextAction<IPriceAlertDetailsViewModel>, IInitializePriceAlertDetailsAction
    {
        /// <summary>
        /// Passed to the expiry option factory as the default period.
        /// </summary>
        private const int DefaultExpiryPeriod = 30;
        private readonly IPriceAlertPool _priceAlertPool;
        private readonly IMapper _mapper;
        private readonly IUserRepository _userRepository;
        private readonly IPriceAlertExpirationTypeOptionFactory _priceAlertExpirationTypeOptionFactory;

        public InitializePriceAlertDetailsAction(IPriceAlertPool priceAlertPool, IMapper mapper,
            IUserRepository userRepository, IPriceAlertExpirationTypeOptionFactory priceAlertExpirationTypeOptionFactory)
        {
            _priceAlertPool = priceAlertPool;
            _mapper = mapper;
            _userRepository = userRepository;
            _priceAlertExpirationTypeOptionFactory = priceAlertExpirationTypeOptionFactory;
        }

        private async Task SetUpForCreateState() =>
            DataContext.PriceAlertCopyForEdit = _mapper.Map<IPriceAlert>(await _priceAlertPool.Create());

        /// <summary>
        /// The options are built from DefaultExpiryPeriod and given to the data context.
        /// </summary>
        private void SetupExpiryOptions() => DataContext.PriceAlertExpirationTypeOption = _priceAlertExpirationTypeOptionFactory.CreateFromDefaultValue(DefaultExpiryPeriod);

        /// <summary>
        /// Gives the screen the market and the alert it was opened for: a stored alert is read from
        /// the pool by its id and shown for update (a view start keeps it), any other starts a new
        /// alert.
        /// </summary>
        protected override async Task Execute(CancellationToken cancellationToken = default)
        {
            var parameter = DataContext.NavigationParameter;
            var marketPO = new MarketPO(parameter.Market);
            DataContext.MarketDirectionSelection = new MarketDirectionSelectionPO(marketPO, TransactionOutput.PriceAlert);
            // Built before the branch so the update path can overwrite its initial values with the
            // stored alert's expiry.
            DataContext.PriceAlertExpirationTypeOption = _priceAlertExpirationTypeOptionFactory.CreateFromDefaultValue(DefaultExpiryPeriod);
            DataContext.MarketPO = marketPO;

            // A null, zero or negative id takes the create path; for example, AlertId 7 loads
            // alert 7 for update.
            if (parameter.AlertId is int alertId && alertId > 0)
            {
                var priceAlert = await _priceAlertPool.Get(alertId);
                DataContext.SetToDefaultOnViewStart = false;
                DataContext.State = State.Update;
                DataContext.AlertId = alertId;
                DataContext.PriceAlertCopyForEdit = priceAlert;
                // Replaces the defaults with the stored alert's expiry and expiry date, so the
                // screen shows what was saved.
                DataContext.PriceAlertExpirationTypeOption.SetInitialValues(priceAlert.Expiry, priceAlert.ExpiryDate);
                return;
            }

            DataContext.State = State.Create;
            // Replaces the options built above with a new object made from the same default
            // period.
            SetupExpiryOptions();
        }
    }
}
