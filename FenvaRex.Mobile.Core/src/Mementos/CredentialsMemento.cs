using System.Linq;
using System.Threading.Tasks;
using FenvaRex.Domain.Services.Interfaces;
using FenvaRex.Mobile.Core.Mementos.Interfaces;
using SOLRIRO.FenvaRex.Common;
using SOLRIRO.FenvaRex.Core.Services.Interfaces;

namespace FenvaRex.Mobile.Core.Mementos
{
    /// <summary>
    /// Gathers what is needed to keep a selected trading account: the account services, a read-only
    /// credentials holder, and fields for the account id and code.
    /// </summary>
    public class CredentialsMemento : ICredentialsMemento
    {
        readonly ITradingAccountsService _tradingAccountsService;
        readonly IFenvaRexService _fenvaRexService;
        readonly ICredentialsHolderReadOnly _credentialsHolder;

        /// <summary>
        /// The id starts at 0 and the code at null until they are assigned.
        /// </summary>
        int _tradingAccountId;
        string _tradingAccountCode;

        public CredentialsMemento(
            ITradingAccountsService tradingAccountsService,
            IFenvaRexService fenvaRexService,
            ICredentialsHolderReadOnly credentialsHolder)
        {
            _tradingAccountsService = tradingAccountsService;
            _fenvaRexService = fenvaRexService;
            _credentialsHolder = credentialsHolder;
        }

        /// <summary>
        /// Remembers the currently selected trading account (id and code).
        /// </summary>
        public void Save()
        {
            var current = _tradingAccountsService.CurrentTradingAccount;
            _tradingAccountId = current?.TradingAccountId ?? _tradingAccountsService.SelectedTradingAccountId;
            _tradingAccountCode = current?.TradingAccountCode;
        }

        /// <summary>
        /// Selects the saved trading account again when it is still among the current client
        /// account's trading accounts (matched by code when one was saved, otherwise by id).
        /// Nothing saved, or the account gone, leaves the selection as it is.
        /// </summary>
        public Task Restore()
        {
            if (_tradingAccountId == 0 && _tradingAccountCode == null)
            {
                return Task.CompletedTask;
            }

            var accounts = _tradingAccountsService.TradingAccountsForCurrentlySelectedClientAccount;
            var match = accounts?.FirstOrDefault(a => _tradingAccountCode != null
                ? a.TradingAccountCode == _tradingAccountCode
                : a.TradingAccountId == _tradingAccountId);
            if (match != null && _tradingAccountsService.SelectedTradingAccountId != match.TradingAccountId)
            {
                _tradingAccountsService.SelectedTradingAccountId = match.TradingAccountId;
            }

            return Task.CompletedTask;
        }
    }
}
