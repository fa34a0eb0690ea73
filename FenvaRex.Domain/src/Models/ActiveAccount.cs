using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// The account the user trades on: a MetaTrader 5 account, a cash equity account or else a CFD account.
    /// </summary>
    public class ActiveAccount
    {
        public ActiveAccount(IUser user)
        {
            TradingType = new AccountTradingType(user.IsMetaTraderUser
                ? ClientAccountTradingType.Type.MetaTrader5
                : user.IsCashEquityUser ? ClientAccountTradingType.Type.Equity : ClientAccountTradingType.Type.Cfd);
        }

        public AccountTradingType TradingType { get; }
    }
}
