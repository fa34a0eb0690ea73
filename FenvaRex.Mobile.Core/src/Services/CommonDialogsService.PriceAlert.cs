using System.Threading.Tasks;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.PriceAlerts.Interfaces;
using FenvaRex.Mobile.Core.NavigationParams;
using MvvmCross;

namespace FenvaRex.Mobile.Core.Services
{
    public partial class CommonDialogsService
    {
        /// <summary>
        /// The details screen of a new alert, on the market read by its id.
        /// </summary>
        public async Task PresentPriceAlertOverlay(int marketId)
        {
            var market = await Mvx.IoCProvider.Resolve<IMarketsRepository>().GetMarketById(marketId);
            await Mvx.IoCProvider.Resolve<INavigateToPriceAlertDetailsViewModelAction>().ExecuteGuarded(new PriceAlertPrepareParams(null, market));
        }
    }
}
