/*
 * Registers on Mapster's global config how the account information reply becomes an
 * IUserAccountInformation. Map takes the logon user name from the mapping context's "username"
 * parameter. It then assembles trading accounts, holders, client accounts, operators, contracts,
 * regulatory data and restrictions into one UserAccountInformation. The trading accounts service
 * and interesting items plugin are passed into that result. Linked client accounts are mapped by
 * calling Map again, each with its own logon user name.
 */
using System;
using System.Linq;
using System.Runtime.CompilerServices;
using Mapster;
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Interfaces.Plugins;
using FenvaRex.Domain.Models;
using FenvaRex.Domain.Interfaces;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Services.Interfaces;
using MapsterMapper;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO;
using SOLRIRO.FenvaRex.Endpoints.AccountInformation.DTO.Response;

namespace FenvaRex.Domain.Adapter.Maps
{
    /// <summary>
    /// Needs the interesting items plugin and the trading accounts service as well as the mapper.
    /// </summary>
    public class UserAccountInformationMap : IMap
    {
        /// <summary>
        /// The plugin and the trading accounts service are handed to each UserAccountInformation
        /// built. The mapper itself is used only for account types, creation dates and contracts.
        /// </summary>
        readonly IInterestingItemsPlugin _interestingItemsPlugin;
        readonly ITradingAccountsService _tradingAccountsService;
        readonly IMapper _mapper;

        /// <summary>
        /// The argument order here differs from the field order, so match parameters by name, not
        /// by position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public UserAccountInformationMap(IMapper mapper, IInterestingItemsPlugin interestingItemsPlugin,
            ITradingAccountsService tradingAccountsService)
        {
            _mapper = mapper;
            _interestingItemsPlugin = interestingItemsPlugin;
            _tradingAccountsService = tradingAccountsService;
        }

        /// <summary>
        /// The client and trading account reply becomes the user's account information; the logon
        /// user name is the "username" the caller passes (a linked account names its own).
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Register()
        {
            TypeAdapterConfig<AccountInformationResponseDTO, IUserAccountInformation>.NewConfig()
                .MapWith(src => Map(src, LogonUserName()));
        }

        /// <summary>
        /// With no current map context, or no "username" parameter in it, the logon user name is
        /// null.
        /// </summary>
        private static string LogonUserName() =>
            MapContext.Current != null && MapContext.Current.Parameters.TryGetValue("username", out var username) ? (string)username : null;

        private IUserAccountInformation Map(AccountInformationResponseDTO src, string logonUserName)
        {
            // Only the first legal party is used. A null list leaves the email, the reference and
            // the matched holder null, and the flags false.
            var legalParty = src.LegalParties?.FirstOrDefault();
            // The first client account supplies the regulatory flag and creation date. With no
            // client account or no creation date, the seconds fall back to 0, which gives the Unix
            // epoch, 1970-01-01 UTC.
            var clientAccount = src.ClientAccounts.FirstOrDefault();
            // The holders are built once and used twice: passed as the list, and searched for the
            // holder whose party ID matches the first legal party's. A null list gives an empty
            // one.
            var accountHolders = src.AccountHolders?.Select(holder => (IAccountHolder)new AccountHolder(holder.PartyId, holder.Name)).ToList() ?? new();
            // Each trading account gets the operator ID of the client account with the same client
            // account ID, or 0 when none matches. Restrictions receive the negation of CloseOnly.
            // Null contracts and restrictions become empty lists, but null linked accounts stay
            // null.
            return new UserAccountInformation(_tradingAccountsService, _interestingItemsPlugin, logonUserName,
                legalParty?.PersonalEmailAddress, legalParty?.HasMultipleEmailAddresses == true, legalParty?.LegalPartyUniqueReference,
                src.TradingAccounts.Select(account => (IAccountInformation)new AccountInformation(account.ClientAccountId, account.TradingAccountId, account.TradingAccountCode,
                    (TradingAccountStatus)account.TradingAccountStatus, _mapper.Map<AccountType>(account.TradingAccountType), account.TradingAccountName)
                    { AccountOperatorId = (int)(src.ClientAccounts.FirstOrDefault(client => client.ClientAccountId == account.ClientAccountId)?.AccountOperatorId ?? 0) }).ToList(),
                accountHolders,
                src.LinkedClientAccounts?.Select(linked => Map(linked, linked.LogonUser?.LogonUserName)).ToList(),
                src.ClientAccounts.Select(account => (IClientAccount)new ClientAccount(account.ContractId, account.ClientAccountId, account.CultureId, account.ClientAccountCurrency,
                    account.AccountOperatorId, account.ClientTypeId, account.IsMiFidRegulator, account.IsMetaTrader, account.BrandParentId, account.AccountGroupName,
                    _mapper.Map<IClientAccountCreationDate>(account.ClientAccountCreationDate))).ToList(),
                src.AccountOperators.Select(op => (IAccountOperator)new AccountOperator(op.AccountOperatorId, op.Is2FaEnabledAo, op.IsNfaEnabledClient, op.IsFifo,
                    op.DaysUntilExpiryForDemo, op.IsDmaClient)).ToList(),
                src.Contracts?.Select(contract => _mapper.Map<IContract>(contract)).ToList() ?? new List<IContract>(),
                new Regulatory(clientAccount?.IsMiFidRegulator == true, legalParty?.IsPiisProvided == true,
                    DateTimeOffset.FromUnixTimeSeconds(clientAccount?.ClientAccountCreationDate?.Seconds ?? 0).UtcDateTime),
                accountHolders.FirstOrDefault(holder => holder.LegalPartyId == legalParty?.PartyId),
                src.Restrictions?.Select(restriction => (IRestrictions)new Restrictions(restriction.ClientAccountId, !restriction.CloseOnly)).ToList() ?? new());
        }
    }
}
