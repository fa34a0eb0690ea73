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

        public void Save()
        {
        }
    }
}
