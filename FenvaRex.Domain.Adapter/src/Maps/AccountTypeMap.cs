/*
 * Registers a Mapster conversion from a string to the domain account type, so every string mapped
 * to AccountType goes through a lookup against a fixed set of display names.
 */
using FenvaRex.Domain.Adapter.Maps.Interfaces;
using FenvaRex.Domain.Models.Enums;
using Mapster;
using MapsterMapper;
using FenvaRex.Domain.Repositories.Interfaces;
using SOLRIRO.Common;

namespace FenvaRex.Domain.Adapter.Maps
{
    public class AccountTypeMap : IMap
    {
        /// <summary>
        /// Display names matched exactly, case included, by the switch in ToAccountType; each one
        /// selects a single account type.
        /// </summary>
        private const string CFD = "CFD";
        private const string SpreadBetting = "Spread Betting";
        private const string Binary = "Binary Options";
        private const string Cash = "Cash";
        private const string FX = "FX";
        private const string CashEquity = "Cash Equity";
        private const string Crypto = "Crypto";

        private readonly IUserRepository _userRepository;

        [SourceTrace]
        public AccountTypeMap(IUserRepository userRepository)
        {
            _userRepository = userRepository;
        }

        [SourceTrace]
        public void Register()
        {
            // The server names a trading account's type by its display name.
            TypeAdapterConfig<string, AccountType>.NewConfig().MapWith(src => ToAccountType(src));
        }

        /// <summary>
        /// Constant patterns compare with ordinal string equality, so null, an empty string or a
        /// name in another case such as "cfd" matches none of them and falls to Unknown.
        /// </summary>
        private static AccountType ToAccountType(string name) => name switch
        {
            CFD => AccountType.ContractForDifference,
            SpreadBetting => AccountType.SpreadBetting,
            Binary => AccountType.Binary,
            Cash => AccountType.Cash,
            FX => AccountType.FX,
            CashEquity => AccountType.CashEquity,
            Crypto => AccountType.Crypto,
            _ => AccountType.Unknown
        };
    }
}
