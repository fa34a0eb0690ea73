/*
 * When a settings view model is attached, chooses the prepare command that matches the active
 * account's trading type and keeps the built command in a field. The user repository is read at
 * attach time, so the choice follows the account that is active then.
 */
using FenvaRex.Mobile.Core.Commands.Base;
using FenvaRex.Mobile.Core.Commands.Settings.Interfaces;
using FenvaRex.Mobile.Core.Exceptions;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Repositories.Interfaces;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.Commands.Settings
{
    public partial class InitializeSettingsViewModelCommandBuilder : AsyncGuardedDataContextCommandBuilder<ISettingsViewModel>, IInitializeSettingsViewModelCommandBuilder
    {
        private readonly IUserRepository _userRepository;
        private readonly IPrepareSettingsCommandBuilder _prepareSettingsCommandBuilder;
        private readonly IPrepareSettingsMetaTraderCommandBuilder _prepareSettingsMetaTraderCommandBuilder;
        private readonly IPrepareSettingsCashEquityCommandBuilder _prepareSettingsCashEquityCommandBuilder;

        /// <summary>
        /// Holds the command built for the account's trading type; each attach replaces it, and it
        /// stays as it was when the type matches none of the three cases.
        /// </summary>
        private IMvxAsyncCommand _prepareCommand;

        public InitializeSettingsViewModelCommandBuilder(
            IUserRepository userRepository,
            IPrepareSettingsCommandBuilder prepareSettingsCommandBuilder,
            IPrepareSettingsMetaTraderCommandBuilder prepareSettingsMetaTraderCommandBuilder,
            IPrepareSettingsCashEquityCommandBuilder prepareSettingsCashEquityCommandBuilder)
        {
            _userRepository = userRepository;
            _prepareSettingsCommandBuilder = prepareSettingsCommandBuilder;
            _prepareSettingsMetaTraderCommandBuilder = prepareSettingsMetaTraderCommandBuilder;
            _prepareSettingsCashEquityCommandBuilder = prepareSettingsCashEquityCommandBuilder;
        }

        /// <summary>
        /// Runs on attach, not at execution, so a later change of the active account leaves the
        /// chosen command as is until a view model is attached again.
        /// </summary>
        protected override void OnDataContextAttached(ISettingsViewModel dataContext)
        {
            // Example: an Equity account builds the cash-equity prepare command, a MetaTrader5
            // account the MetaTrader one and a Cfd account the general one; any other type falls
            // through with no assignment.
            switch (_userRepository.ActiveAccount.TradingType.Type)
            {
                case Domain.Enums.ClientAccountTradingType.Type.Cfd:
                    _prepareCommand = _prepareSettingsCommandBuilder.BuildCommand();
                    break;
                case Domain.Enums.ClientAccountTradingType.Type.MetaTrader5:
                    _prepareCommand = _prepareSettingsMetaTraderCommandBuilder.BuildCommand();
                    break;
                case Domain.Enums.ClientAccountTradingType.Type.Equity:
                    _prepareCommand = _prepareSettingsCashEquityCommandBuilder.BuildCommand();
                    break;
            }
        }
    }
}
