/*
 * Describes a trading account under a client account by its ID, code, name, status and type; only
 * IsMetaTraderUser and AccountOperatorId are settable.
 */
using FenvaRex.Domain.Models.Enums;

namespace FenvaRex.Domain.Models.Interfaces
{
    public interface IAccountInformation
    {
        int ClientAccountId { get; }
        int TradingAccountId { get; }
        string TradingAccountCode { get; }
        TradingAccountStatus TradingAccountStatus { get; }
        AccountType TradingAccountType { get; }
        string TradingAccountName { get; }
        bool IsMetaTraderUser { get; set; }
        int AccountOperatorId { get; set; }
    }
}
