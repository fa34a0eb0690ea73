using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Actions.Positions.Interfaces;
using FenvaRex.Mobile.Core.Commands.Positions.Interfaces;
using FenvaRex.Mobile.Core.Factories.Validators.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Positions;

namespace FenvaRex.Mobile.Core.Commands.Positions.Close
{
    /// <summary>
    /// The close-position screen's close: the screen's positions aggregate is closed through the close-position action,
    /// the screen showing busy while it runs.
    /// </summary>
    public class ClosePositionCommandBuilder : ClosePositionsCommandBuilderBase, IClosePositionCommandBuilder
    {
        private readonly IClosePositionAction _closePositionAction;

        public ClosePositionCommandBuilder(IClosePositionAction closePositionAction, IClosePositionValidatorFactory closePositionValidatorFactory)
            : base(closePositionValidatorFactory)
        {
            _closePositionAction = closePositionAction;
        }

        protected override async Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            if (DataContext.PositionsAggregate == null)
            {
                return;
            }

            DataContext.IsBusy = true;
            try
            {
                await _closePositionAction.ExecuteGuarded(DataContext.PositionsAggregate, cancellationToken);
            }
            finally
            {
                DataContext.IsBusy = false;
            }
        }
    }
}
