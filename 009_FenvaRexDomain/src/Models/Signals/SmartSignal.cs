using FenvaRex.Domain.ChangesNotifications;
using FenvaRex.Domain.Interfaces.ChangesNotifications;
using FenvaRex.Domain.Models.Base;
using FenvaRex.Domain.Models.Enums;
using FenvaRex.Domain.Models.Interfaces;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models.Signals
{
    /// <summary>
    /// Smart signal whose state is assigned only through UpdateState; price changes from the market
    /// are passed on without being read.
    /// </summary>
    internal class SmartSignal : SubscriptionWrapper<IMarket, PriceChange, SmartSignalPriceChange>, ISmartSignal
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public DistanceSide DistanceSide { [MethodImpl(MethodImplOptions.NoInlining)] private set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public Domain.Enums.SignalStatus StatusId { [MethodImpl(MethodImplOptions.NoInlining)] private set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public Domain.Enums.SignalStatusReason? StatusReasonId { [MethodImpl(MethodImplOptions.NoInlining)] private set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public IFormattedDecimal Distance { [MethodImpl(MethodImplOptions.NoInlining)] private set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        public IFormattedDecimal CurrentPrice { [MethodImpl(MethodImplOptions.NoInlining)] private set; [MethodImpl(MethodImplOptions.NoInlining)] get; }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void UpdateState(SmartSignalChange change)
        {
            // The four values are assigned before PropertyChanged is raised, so a handler reading
            // them sees the new state.
            StatusId = change.StatusId;
            StatusReasonId = change.ReasonId;
            Distance = change.Distance;
            CurrentPrice = change.CurrentPrice;

            // A single notification is raised under the change's property name, even though up to
            // four properties were changed above.
            OnPropertyChanged(change.PropertyName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void InvokeBaseChange(object sender, PriceChange e)
        {
            // LastValue is never assigned in this class, so every price change sends listeners the
            // default value of SmartSignalPriceChange.
            InvokeWrappedValueChange();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Subscribe()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Unsubscribe()
        {

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void EmptyHandler(object sender, SmartSignalPriceChange e)
        {

        }
    }
}
