/*
 * Routes ReloadAppAction's guarded Execute entry straight to its ExecuteAsync method.
 */
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Actions.ReloadApp
{
    public partial class ReloadAppAction
    {
        protected override Task Execute(CancellationToken cancellationToken = default) => ExecuteAsync();
    }
}
