using System.ComponentModel;

namespace FenvaRex.Mobile.Core.Options.Abstractions
{
    public abstract partial class SelectableTransactionLimitOption
    {
        /// <summary>
        /// The price the option is set at; it changes with PriceValue.
        /// </summary>
        public decimal? Price => PriceValue;

        public override async Task RaisePropertyChanged(PropertyChangedEventArgs changedArgs)
        {
            await base.RaisePropertyChanged(changedArgs);
            if (changedArgs.PropertyName == nameof(PriceValue))
                await base.RaisePropertyChanged(new PropertyChangedEventArgs(nameof(Price)));
        }
    }
}
