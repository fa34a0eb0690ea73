using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Domain.Repositories.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using MvvmCross.Commands;

namespace FenvaRex.Mobile.Core.ViewModels.TradeV2
{
    /// <summary>
    /// The side the ticket trades on; a change is told as "Direction".
    /// </summary>
    public class DirectionSelectionHolder : INotifyPropertyChanged
    {
        private TradeDirection _selectedDirection;

        public DirectionSelectionHolder(TradeDirection selectedDirection) => _selectedDirection = selectedDirection;

        public event PropertyChangedEventHandler PropertyChanged;

        public TradeDirection SelectedDirection
        {
            get => _selectedDirection;
            set
            {
                if (_selectedDirection == value)
                {
                    return;
                }

                _selectedDirection = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("Direction"));
            }
        }
    }

    /// <summary>
    /// Whether the ticket's order can be placed now; a change is told as "CanExecute".
    /// </summary>
    public class PlaceTradeOrderState
    {
        private bool _canExecute;

        public event PropertyChangedEventHandler CanExecuteChanged;

        public bool CanExecute
        {
            get => _canExecute;
            set
            {
                if (_canExecute == value)
                {
                    return;
                }

                _canExecute = value;
                CanExecuteChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(CanExecute)));
            }
        }
    }

    /// <summary>
    /// The ticket's place button: places the ticket's order once per execution, one at a time, while it can be placed; after
    /// disposal it places nothing.
    /// </summary>
    public class PlaceTradeV2Command : MvxAsyncCommand, IDisposable
    {
        private readonly StrongBox<Func<Task>> _place;

        public PlaceTradeV2Command(Func<Task> place, Func<bool> canPlace) : this(new StrongBox<Func<Task>>(place), canPlace) { }

        private PlaceTradeV2Command(StrongBox<Func<Task>> place, Func<bool> canPlace) : base(() => place.Value?.Invoke() ?? Task.CompletedTask, canPlace) => _place = place;

        public void Dispose() => _place.Value = null;
    }

    /// <summary>
    /// A value pushed on to whoever observes it.
    /// </summary>
    public class Relay<T>
    {
        private readonly Subject<T> _values = new Subject<T>();

        public IObservable<T> Values => _values;

        public void Accept(T value) => _values.OnNext(value);
    }

    /// <summary>
    /// What the order options show for the selected order type: its price against the market's, the account and the
    /// expiries it may have.
    /// </summary>
    public class TradeOrderOptionsContentSource
    {
        public TradeOrderOptionsContentSource(ITransactionTypeOrdersV2PO transaction, PriceLevels currentPrice, IUserRepository clientAccountProvider,
            IOrderExpirationTypeOption orderDurationsOptionLogicService)
        {
            Transaction = transaction;
            CurrentPrice = currentPrice;
            Account = clientAccountProvider.GetUser()?.CurrentTradingAccount;
            OrderDurations = orderDurationsOptionLogicService;
        }

        public ITransactionTypeOrdersV2PO Transaction { get; }

        public PriceLevels CurrentPrice { get; }

        public IAccountInformation Account { get; }

        public IOrderExpirationTypeOption OrderDurations { get; }
    }

    /// <summary>
    /// The last prices the ticket saw for its market.
    /// </summary>
    public class TradeModelAdditional
    {
        public TradeModelPriceData PriceData { get; set; }
    }

    public class TradeModelPriceData
    {
        public IMarket Market { get; set; }

        public decimal? Bid { get; set; }

        public decimal? Offer { get; set; }
    }
}
