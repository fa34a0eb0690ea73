/*
 * Sets the economic calendar view model's Url to the value stored under the economic calendar key
 * in the interesting-items repository, then marks itself initialized. The work is synchronous, and
 * the method returns an already completed task.
 */
using FenvaRex.Domain.Constants;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.MetaTrader.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.MetaTrader.Interfaces;
using MvvmCross;

namespace FenvaRex.Mobile.Core.Actions.MetaTrader
{
    public class InitializeEconomicCalendarMetaTraderViewModelAction
        : GuardedDataContextAction<IEconomicCalendarMetaTraderViewModel>,
          IInitializeEconomicCalendarMetaTraderViewModelAction
    {
        private readonly IInterestingItemsRepository _interestingItemsRepository;

        private bool _initialized;

        public InitializeEconomicCalendarMetaTraderViewModelAction(
            IInterestingItemsRepository interestingItemsRepository)
        {
            _interestingItemsRepository = interestingItemsRepository;
        }

        /// <summary>
        /// Stays false until Execute has run once; nothing here resets it afterwards.
        /// </summary>
        public bool Initialized
        {
            get => _initialized;
            private set => _initialized = value;
        }

        /// <summary>
        /// The page opens the economic calendar link of the interesting items.
        /// </summary>
        protected override Task Execute(CancellationToken cancellationToken = default)
        {
            // The repository value is copied as it is, with no check for null or empty, so Url
            // takes whatever GetItem returns for the key.
            DataContext.Url = _interestingItemsRepository.GetItem(InterestingItems.EconomicCalendarKey);
            Initialized = true;
            return Task.CompletedTask;
        }
    }
}
