/*
 * Specialises the shared close-confirmation flow for updating an open trade, with a position as
 * the result type. It leaves disabled linked stop/limit orders in place and takes its success
 * snackbar text from the localized trade-updated message. Its fields hold the trade and position
 * repositories, the transaction factory, the user repository and a limit-options validator for its
 * other members.
 */
using FenvaRex.Mobile.Core.Actions.PushNotifications;
using FenvaRex.Mobile.Core.Actions.Trade.Interfaces;
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.TradeConfirmation.Interfaces;
using FenvaRex.Mobile.Core.Enums.PushNotifications;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Factories.Transactions.Interfaces;
using FenvaRex.Mobile.Core.Interfaces;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.PerformanceKPI.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Trade.Interfaces;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FluentValidation;
using FenvaRex.Domain.Models;

namespace FenvaRex.Mobile.Core.Commands.TradeConfirmation
{
    public partial class UpdateTradeCommandBuilder
        : CloseConfirmationCommandBuilderBase<ITradeConfirmationViewModel, IPosition>, IUpdateTradeCommandBuilder
    {
        private readonly ITradeTransactionFactory _tradeTransactionFactory;
        private readonly ITradeRepository _tradeRepository;
        /// <summary>
        /// Declared separately from the base class's private field of the same name, which this
        /// class cannot reach; it supplies the snackbar text.
        /// </summary>
        private readonly ILocalizationProvider _localizationProvider;
        private readonly IPositionsRepository _positionsRepository;
        private readonly IUserRepository _userRepository;
        /// <summary>
        /// Validates the limit-options properties that the data context type also implements.
        /// </summary>
        private readonly IValidator<ITransactionLimitOptionsProperties> _validator;
        
        /// <summary>
        /// An update leaves disabled linked stop/limit orders alone, so the base skips that
        /// cleanup.
        /// </summary>
        protected override bool CancelAssociatedStopLimit { get => false; }

        protected override string SuccessfulSnackbarTitle
        {
            // Read each time a snackbar is raised, so the text follows the current localization.
            get => _localizationProvider.GetText(TradingTranslationKeys.TradeUpdatedConfirmationMessage);
        }
    }
}
