using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.EventArguments;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Models
{
    /// <summary>
    /// The options of a transaction being confirmed (its amount, order price, risk protection and
    /// expiry), each known by its name; a change of any of them is told through OptionChanged.
    /// </summary>
    public class TransactionOptionsModel
    {
        private readonly List<IOption> _options = new List<IOption>();
        private readonly Subject<OrderApplicability> _expirationSelected = new Subject<OrderApplicability>();
        private IOrderExpirationTypeOption _expirationTypeOption;

        public event EventHandler<OptionChangedEventArgs> OptionChanged;

        /// <summary>
        /// Fires the expiry picked each time one is selected.
        /// </summary>
        public IObservable<OrderApplicability> ExpirationSelectedObservable => _expirationSelected;

        public TransactionOptionsModel Add(IOption option)
        {
            _options.Add(option);
            return this;
        }

        public TransactionOptionsModel Add(IOrderExpirationTypeOption option)
        {
            _expirationTypeOption = option;
            return this;
        }

        /// <summary>
        /// The options of the type asked for that are in use (an option without a value is not).
        /// </summary>
        public IEnumerable<T> GetActiveOptions<T>() =>
            AllOptions.OfType<T>().Where(option => option is not IValueOption valueOption || valueOption.Value.HasValue);

        public T GetOptionBy<T>() => AllOptions.OfType<T>().FirstOrDefault();

        /// <summary>
        /// Sets the value of each option of the type asked for, and tells of the change.
        /// </summary>
        public void SetOptionValue<T>(decimal value, AmountUnit unit = AmountUnit.Quantity) where T : IValueOption
        {
            foreach (var option in _options.OfType<T>())
            {
                if (option.Value == value && option.Unit == unit)
                    continue;
                option.Value = value;
                option.Unit = unit;
                OptionChanged?.Invoke(option, new OptionChangedEventArgs(option.Name));
            }
        }

        /// <summary>
        /// The expiry picked is written to the model's expiry option.
        /// </summary>
        public void AddOrUpdateOption(OrderApplicability expirationType)
        {
            if (_expirationTypeOption != null)
                _expirationTypeOption.ExpiryType = expirationType;
        }

        /// <summary>
        /// Tells that an expiry was picked on the screen (on its copy of the expiry option), so the
        /// screen writes it back to the model.
        /// </summary>
        public void SelectExpiration(OrderApplicability expirationType) => _expirationSelected.OnNext(expirationType);

        private IEnumerable<object> AllOptions => _expirationTypeOption == null ? _options : _options.Append<object>(_expirationTypeOption);
    }

    /// <summary>
    /// What an amount is counted in.
    /// </summary>
    public enum AmountUnit
    {
        Quantity,
        Money
    }
}
