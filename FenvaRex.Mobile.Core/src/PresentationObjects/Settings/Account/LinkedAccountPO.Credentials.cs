using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.PresentationObjects.Settings.Account
{
    /// <summary>
    /// The account to switch to, as the log-in picks it: credentials and trading account, no row.
    /// </summary>
    public partial class LinkedAccountPO
    {
        public LinkedAccountPO()
        {
        }

        public string Username { get; set; }

        public string Password { get; set; }

        public string Passkey { get; set; }

        public IAccountInformation TradingAccount { get; set; }
    }
}
