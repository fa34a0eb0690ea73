/*
 * Exposes one reconnection command and, unlike the other contracts here, no view model base.
 */
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    public interface IReconnectViewModel
    {
        IMvxCommand ReconnectionCommand { get; }
    }
}
