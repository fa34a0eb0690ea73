/*
 * Holds what an action that initializes a transaction view model works with: a repository of
 * interesting items and a converter from quantities to lot strings, both supplied through
 * dependency injection.
 */
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Converters.Interfaces;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Shared.Abstractions;
using FenvaRex.Mobile.Shared.Infrastructure.Extensions;

namespace FenvaRex.Mobile.Core.Actions.Transactions
{
    /// <summary>
    /// Action for initializing a transaction ViewModel
    /// </summary>
    public partial class InitializeTransactionActionBase : Base.GuardedDataContextAction<ITransactionViewModelBase>, IInitializeTransactionActionBase
    {
        private readonly IInterestingItemsRepository _interestingItemsRepository;
        private readonly IQuantityToLotsStringConverter _quantityToLotsStringConverter;

        /// <summary>
        /// DI Ctor
        /// </summary>
        /// <param name="interestingItemsRepository">Interesting items repository</param>
        /// <param name="quantityToLotsStringConverter">Quantity to lots string converter</param>
        public InitializeTransactionActionBase(IInterestingItemsRepository interestingItemsRepository, IQuantityToLotsStringConverter quantityToLotsStringConverter)
        {
            // Both dependencies are stored as given, with no null check, and the readonly fields
            // keep them fixed for the action's lifetime.
            _interestingItemsRepository = interestingItemsRepository;
            _quantityToLotsStringConverter = quantityToLotsStringConverter;
        }
    }
}
