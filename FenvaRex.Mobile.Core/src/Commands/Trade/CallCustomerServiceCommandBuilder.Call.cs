/*
 * Dependencies arrive through two Inject methods rather than the constructor. On execution, the
 * contact phone item is read from the interesting items repository and passed to the dialer
 * action.
 */
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Constants;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Common.Interfaces;
using FenvaRex.Mobile.Core.Common.Interfaces;

namespace FenvaRex.Mobile.Core.Commands.Trade
{
    /// <summary>
    /// Opens the dialer on the customer services number the interesting items give.
    /// </summary>
    public partial class CallCustomerServiceCommandBuilder
        : IInjector<IOpenDialerAction>,
            IInjector<IInterestingItemsRepository>
    {
        /// <summary>
        /// This stays null until Inject runs.
        /// </summary>
        private IOpenDialerAction _openDialerAction;
        private IInterestingItemsRepository _interestingItemsRepository;

        public void Inject(IOpenDialerAction service) => _openDialerAction = service;

        public void Inject(IInterestingItemsRepository service) => _interestingItemsRepository = service;

        /// <summary>
        /// Both Inject calls must happen before execution; otherwise a null field throws here.
        /// </summary>
        protected override Task ExecuteCommandAction(CancellationToken cancellationToken = default) =>
            _openDialerAction.ExecuteGuarded(_interestingItemsRepository.GetItem(InterestingItems.ContactUsPhone), cancellationToken);
    }
}
