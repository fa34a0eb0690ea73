using System.ComponentModel;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Pools.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.ViewModels.Interfaces;

namespace FenvaRex.Mobile.Core.ViewModels
{
    /// <summary>
    /// The account data a trade screen shows and decides on: the funds the account can trade with (from
    /// the margin pool), the user's roles and whether the market traded is a knockout market.
    /// </summary>
    public class TradeClientDataProvider : INotifyPropertyChanged, IClientAccountViewModel
    {
        private readonly ITransactionViewModelBase _transaction;
        private readonly IMarginPool _marginPool;
        private readonly Func<IUserRepository> _userRepository;
        private IMargin _accountInfo;

        public TradeClientDataProvider(ITransactionViewModelBase transaction, IMarginPool marginPool, Func<IUserRepository> userRepository)
        {
            _transaction = transaction;
            _marginPool = marginPool;
            _userRepository = userRepository;
            _ = LoadAccountInfoAsync();
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// The account's margin; null until the pool gave it.
        /// </summary>
        public IMargin AccountInfo
        {
            get => _accountInfo;
            private set
            {
                _accountInfo = value;
                OnPropertyChanged();
                OnPropertyChanged(nameof(TradeableFunds));
            }
        }

        public decimal? TradeableFunds => AccountInfo?.TradeableFunds.Value;

        public ICurrency Currency => AccountInfo?.TradeableFunds.Currency;

        public bool IsNfaUser => _userRepository()?.GetUser()?.IsNfaUser == true;

        public bool IsDMAUser => _userRepository()?.GetUser()?.IsDMAUser == true;

        /// <summary>
        /// A knockout market of the instrument traded; the side does not change it.
        /// </summary>
        public bool IsKnockoutMarket(int instrumentId, bool hasCfdPrefix, Direction direction) =>
            _transaction.MarketPO?.Market is { } market && market.Id == instrumentId && market.IsKnockout;

        public Task RefreshInBackgroundAsync() => LoadAccountInfoAsync();

        public IClientAccount EffectiveClientAccount => _userRepository()?.GetUser() is { } user
            ? user.AccountInformation?.ClientAccounts?.FirstOrDefault(account => account.ClientAccountId == user.CurrentClientAccountId)
            : null;

        private async Task LoadAccountInfoAsync()
        {
            if (_marginPool != null)
                AccountInfo = await _marginPool.Get();
        }

        private void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
    }

    /// <summary>
    /// The label over the amount a ticket trades: the amount in the market's units.
    /// </summary>
    public class ConditionalAmountTextLabelHolder
    {
        public ConditionalAmountTextLabelHolder(Localization.Interfaces.ILocalizationProvider localizationProvider, IMarket market, decimal? quantity)
        {
            AmountTextLabel = market == null ? localizationProvider["TradeTicketAmountLabel"] : $"{localizationProvider["TradeTicketAmountLabel"]} ({market.Name})";
        }

        public string AmountTextLabel { get; }
    }
}
