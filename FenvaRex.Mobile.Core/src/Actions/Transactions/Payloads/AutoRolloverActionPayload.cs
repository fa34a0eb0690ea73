/*
 * Carries the auto-rollover option chosen for a transaction and reports through ShouldUpdate
 * whether that option is selected. The option is assigned after construction, and until then
 * ShouldUpdate is false.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Actions.Transactions.Payloads.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Payloads
{
    public class AutoRolloverActionPayload : IAutoRolloverActionPayload
    {
        private IAutoRolloverSelectableTransactionOption _autoRolloverOption;

        public IAutoRolloverSelectableTransactionOption AutoRolloverOption
        {
            get => _autoRolloverOption;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _autoRolloverOption = value;
        }

        /// <summary>
        /// False when no option is set or the option is unselected; true only for a set option
        /// whose IsSelected is true.
        /// </summary>
        public bool ShouldUpdate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _autoRolloverOption?.IsSelected is true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AutoRolloverActionPayload()
        {
        }
    }
}
