using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces.Base;
using FenvaRex.Mobile.Core.EventArguments;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.Property;

namespace FenvaRex.Mobile.Core.Options
{
    /// <summary>
    /// The values of an order a ticket places: the price it triggers at, the market's bid and offer it is
    /// placed against, its amount and its expiry text. A change of the price is raised as the options'
    /// Price; a change of the quantity as an option change of type Quantity.
    /// </summary>
    public class OrderTransactionOptions : INotifyPropertyChanged
    {
        public OrderTransactionOptions()
        {
            HighStopGuaranteedAmountOption = new PriceOption(this);
            GoodAmountOption = new AmountOption(this);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event EventHandler<OptionChangedEventArgs> OptionChanged;

        public decimal? BidPrice { get; set; }

        public decimal? OfferPrice { get; set; }

        public string ExpirationInfoText { get; set; }

        /// <summary>
        /// An order's margin is simulated once the market has a price.
        /// </summary>
        public bool IsSimulationAvailable => BidPrice.HasValue && OfferPrice.HasValue;

        public ITransactionResultBase AssociatedStopLimitHolder { get; set; }

        /// <summary>
        /// The order price the user enters.
        /// </summary>
        public PriceOption HighStopGuaranteedAmountOption { get; }

        /// <summary>
        /// The amount traded at the order's price.
        /// </summary>
        public AmountOption GoodAmountOption { get; }

        public string AmountLabelText => GoodAmountOption.Text;

        private void OnPropertyChanged([CallerMemberName] string propertyName = null) =>
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        private void OnOptionChanged(string optionName) => OptionChanged?.Invoke(this, new OptionChangedEventArgs(optionName));

        public class PriceOption : ITransactionOption<decimal>
        {
            private readonly OrderTransactionOptions _options;
            private decimal _value;

            public PriceOption(OrderTransactionOptions options)
            {
                _options = options;
            }

            public decimal Value
            {
                get => _value;
                set
                {
                    if (_value == value)
                        return;
                    _value = value;
                    _options.GoodAmountOption.Price = value;
                    _options.OnPropertyChanged(TransactionOptionProperties.Price);
                }
            }
        }

        public class AmountOption
        {
            private readonly OrderTransactionOptions _options;
            private decimal? _quantity;

            public AmountOption(OrderTransactionOptions options)
            {
                _options = options;
            }

            public decimal? Price { get; set; }

            public decimal? Quantity
            {
                get => _quantity;
                set
                {
                    _quantity = value;
                    Update();
                    _options.OnOptionChanged(TransactionOptionProperties.Quantity);
                }
            }

            /// <summary>
            /// The amount at the order's price, or at the market's price while the order has none.
            /// </summary>
            public string Text { get; private set; }

            public void Update()
            {
                var price = Price ?? _options.OfferPrice ?? _options.BidPrice;
                Text = Quantity.HasValue && price.HasValue ? $"{Quantity.Value * price.Value:#,##0.00}" : string.Empty;
            }
        }
    }
}
