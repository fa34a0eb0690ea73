using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    public partial class InitializeTransactionActionBase
    {
        /// <summary>
        /// The screen shows the smallest quantity its market takes under the amount.
        /// </summary>
        protected override Task Execute(CancellationToken cancellationToken = default)
        {
            var market = DataContext.MarketPO?.Market;
            if (market?.WebMinSize != null)
                DataContext.MinimumMessage = market.WebMinSize.Value.ToString($"N{market.QuantityDecimalPlaces}");
            return Task.CompletedTask;
        }
    }
}
