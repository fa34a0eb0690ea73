/*
 * Builds chart containers, each wrapping a new market chart view model whose seven services are
 * resolved from the IoC provider on every Create call.
 */
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Mobile.Core.Actions.Orders.Interfaces;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Charts;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Charts;
using MvvmCross.IoC;

namespace FenvaRex.Mobile.Core.Factories.PresentationObjects.Charts
{
    /// <summary>
    /// Makes each screen its own chart panel with its own market chart.
    /// </summary>
    public class ChartContainerPOFactory : IChartContainerPOFactory
    {
        /// <summary>
        /// The container is kept instead of the services, so each Create asks it again; whether
        /// shared or new instances come back depends on their registration.
        /// </summary>
        private readonly IMvxIoCProvider _ioCProvider;

        public ChartContainerPOFactory(IMvxIoCProvider ioCProvider)
        {
            _ioCProvider = ioCProvider;
        }

        /// <summary>
        /// Each call gives its container its own view model instance, with the services resolved in
        /// constructor-argument order.
        /// </summary>
        public ChartContainerPO Create() =>
            new ChartContainerPO(new MarketChartViewModel(
                _ioCProvider.Resolve<IDialogService>(),
                _ioCProvider.Resolve<ILocalizationProvider>(),
                _ioCProvider.Resolve<IClosePositionAction>(),
                _ioCProvider.Resolve<ICancelOrderAction>(),
                _ioCProvider.Resolve<IActiveOrdersPool>(),
                _ioCProvider.Resolve<IOpenPositionsPool>(),
                _ioCProvider.Resolve<IPositionsAggregateFactory>()));
    }
}
