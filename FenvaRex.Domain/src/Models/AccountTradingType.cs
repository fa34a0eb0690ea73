using FenvaRex.Domain.Enums;

namespace FenvaRex.Domain.Models
{
    /// <summary>
    /// The trading type of an account.
    /// </summary>
    public class AccountTradingType
    {
        public AccountTradingType(ClientAccountTradingType.Type type) => Type = type;

        public ClientAccountTradingType.Type Type { get; }
    }
}
