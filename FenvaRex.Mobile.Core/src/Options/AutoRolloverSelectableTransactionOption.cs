/*
 * Wraps a market as a selectable transaction option named "AutoRollover". It exposes whether that
 * market allows rollover, lets callers seed the selection, and raises a change notice for that
 * flag.
 */
using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.Options.Abstractions;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Domain.Models.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Options
{
    public partial class AutoRolloverSelectableTransactionOption : SelectableTransactionOption, IAutoRolloverSelectableTransactionOption
    {
        private readonly IMarket _market;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AutoRolloverSelectableTransactionOption(IMarket market) : base("AutoRollover")
        {
            _market = market;
        }

        /// <summary>
        /// Read from the market on every get. Because there is no setter to raise its own notice,
        /// NotifyDirectionChange is how bound views learn the value may differ.
        /// </summary>
        public bool AutoRolloverAllowed { [MethodImpl(MethodImplOptions.NoInlining)] get => _market.AllowRollover; }

        /// <summary>
        /// Sets the starting selection from isSelected, as the baseline of its dirty check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetInitialValues(bool isSelected)
        {
            Selected = isSelected;
        }

        public object SelectedOption { get; set; }

        public void NotifyDirectionChange() => OnPropertyChanged(nameof(AutoRolloverAllowed));
    }
}
