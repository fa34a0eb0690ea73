using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Commands.Positions
{
    public partial class CancelOrTradeAgainCommandBuilder
    {
        /// <summary>
        /// With pending edits the button cancels them: the options are built again from the
        /// position as it stands.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default)
        {
            if (DataContext.IsDirty)
            {
                DataContext.RefreshItems();
            }

            return Task.CompletedTask;
        }
    }
}
