/*
 * Runs after a successful log-in. It stores the username and password in secure storage when a
 * password was supplied. It then makes sure the saved label order of the client financial
 * overview, for both the Available and Margin types, contains the Crypto label.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Actions.Base;
using FenvaRex.Mobile.Core.Actions.Login.Interfaces;
using FenvaRex.Mobile.Core.Actions.Login.Parameters;
using FenvaRex.Mobile.Core.Enums.ClientFinancialOverview;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Libs.Miscellaneous.Attributes;
using SOLRIRO.ClientFinancialOverview.Application.Storage;

namespace FenvaRex.Mobile.Core.Actions.Login
{
    public class SaveCredentialsAndClearSettingsIfNeededAction : GuardedAction<LogInActionParameters>, ISaveCredentialsAndClearSettingsIfNeededAction
    {
        private readonly IUserRepository _userRepository;
        private readonly ICFOStorage _cfoStorage;
        private readonly SOLRIRO.Shared.Abstractions.Storage.Secure.ISecureStorage _secureStorage;

        public SaveCredentialsAndClearSettingsIfNeededAction(IUserRepository userRepository, ICFOStorage cfoStorage, SOLRIRO.Shared.Abstractions.Storage.Secure.ISecureStorage secureStorage)
        {
            _secureStorage = secureStorage;
            _userRepository = userRepository;
            _cfoStorage = cfoStorage;
        }

        #region Methods

        /// <summary>
        /// A password log-in's credentials are saved (the biometric log-in uses them); the stored
        /// overview orders are migrated.
        /// </summary>
        protected override async Task Execute(LogInActionParameters parameter, CancellationToken cancellationToken = default)
        {
            // Only the first two parts of the parameters are used. A null password means nothing
            // is written, and any pair stored earlier stays as it was.
            var (username, password) = parameter;
            if (password != null)
            {
                // Both values go under fixed keys, so each password log-in overwrites the pair
                // from the previous one.
                await _secureStorage.AddOrUpdateValueAsync(Storage.SecureSettings.Keys.Username, username);
                await _secureStorage.AddOrUpdateValueAsync(Storage.SecureSettings.Keys.Password, password);
            }
            // This step runs whether or not credentials were saved.
            MigrateClientFinancialOverviewOrderIfNeeded();
        }

        [ModularMonolithMigrationWorkaround("Logic in this method should be extracted to CFO module.")]
        private void MigrateClientFinancialOverviewOrderIfNeeded()
        {
            MigrateCryptoClientFinancialOverviewOrder(ClientFinancialOverviewType.Available);
            MigrateCryptoClientFinancialOverviewOrder(ClientFinancialOverviewType.Margin);
        }

        [ModularMonolithMigrationWorkaround("Logic in this method should be extracted to CFO module.")]
        private void MigrateCryptoClientFinancialOverviewOrder(ClientFinancialOverviewType clientFinancialOverviewType)
        {
            // The returned list is changed in place and then saved back, so it must be non-null
            // and allow adding.
            var currentCfoValueLabels = _cfoStorage.GetOrder(clientFinancialOverviewType);

            // Only a missing Crypto label is added, at the end of the list, so [A, B] becomes [A,
            // B, Crypto]. A list that already has the label in any position is neither changed nor
            // saved again, so repeating this on every log-in has no further effect.
            var cryptoLabelIndex = currentCfoValueLabels.IndexOf(ClientFinancialOverviewValueLabels.Crypto);
            if (cryptoLabelIndex == -1)
            {
                currentCfoValueLabels.Add(ClientFinancialOverviewValueLabels.Crypto);
                _cfoStorage.SaveOrder(currentCfoValueLabels, clientFinancialOverviewType);
            }
        }
        #endregion
    }
}
