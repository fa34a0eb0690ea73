namespace FenvaRex.Domain.Models.Interfaces
{
    /// <summary>
    /// A trading account of the logged-in user, with the user name it is logged on under.
    /// </summary>
    public interface ITradingAccount
    {
        int TradingAccountId { get; }

        string UserName { get; }
    }
}
