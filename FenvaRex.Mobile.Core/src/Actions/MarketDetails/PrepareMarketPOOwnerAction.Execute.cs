using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Market;

namespace FenvaRex.Mobile.Core.Actions.MarketDetails
{
    public partial class PrepareMarketPOOwnerAction
    {
        /// <summary>
        /// The owner's market becomes the row of the domain market given.
        /// </summary>
        protected override Task ExecuteAction(IMarket parameter)
        {
            DataContext.Market = _mapper.Map<IMarketPO>(parameter);
            return Task.CompletedTask;
        }
    }
}
