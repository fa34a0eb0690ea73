using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Actions.Positions
{
    public partial class InitializeClosePositionsViewModelAction
    {
        /// <summary>
        /// The screen's positions aggregate is made of the positions it closes, the whole of it offered to close;
        /// a knockout market's positions are shown as presentation objects too.
        /// </summary>
        protected override Task Execute(CancellationToken cancellationToken = default)
        {
            DataContext.PositionsAggregate = _positionsAggregateFactory.Create(DataContext.PositionsToClose);
            DataContext.QuantityToClose = DataContext.PositionsAggregate.Quantity?.Value;

            if (DataContext.PositionsAggregate.Market?.IsKnockout == true)
            {
                PrepareKnockout();
            }

            return Task.CompletedTask;
        }
    }
}
