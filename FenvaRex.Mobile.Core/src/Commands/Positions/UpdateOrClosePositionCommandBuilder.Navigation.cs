using FenvaRex.Mobile.Core.Common.Interfaces;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Interfaces;
using FenvaRex.Mobile.Core.Extensions.TaskExtensions;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace FenvaRex.Mobile.Core.Commands.Positions
{
    public partial class UpdateOrClosePositionCommandBuilder : IInjector<IMvxNavigationService>
    {
        private IMvxNavigationService _navigationService;

        /// <summary>
        /// Leaves the position details for the positions list it was opened from.
        /// </summary>
        private void NavigateToPositionsCommand() =>
            _navigationService.Close((IMvxViewModel)DataContext).FireAndForget();

        void IInjector<IMvxNavigationService>.Inject(IMvxNavigationService service) =>
            _navigationService = service;

        /// <summary>
        /// The screen the command is attached to is also the data context of the update it runs.
        /// The V2 position details (sell and buy more in place of a stop/limit edit) shares the base
        /// that attaches it, and is no data context of this command.
        /// </summary>
        protected override void OnAttachedOnExecutionContext(IExecutionContext sender, AttachedOnExecutionContextEventArgs e)
        {
            if (e.Key == ExecutionContextKeys.DataContext && e.Value is not IPositionDetailsViewModel)
            {
                return;
            }

            if (e.Key == ExecutionContextKeys.DataContext)
            {
                _updateTradeAction.AttachDataContext(e.Value);
            }

            base.OnAttachedOnExecutionContext(sender, e);
        }
    }
}
