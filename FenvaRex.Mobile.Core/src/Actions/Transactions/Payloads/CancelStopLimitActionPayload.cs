/*
 * Holds the two option objects and a market settings value, and works out ShouldCancel and
 * ShouldUpdate from the options on each read rather than storing them, so the flags follow any
 * later change to either option. The update actions in this document set only the two options.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Actions.Transactions.Payloads.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Transactions.Payloads
{
    /// <summary>
    /// Carries the take-profit and stop-loss choices used to decide whether linked orders are
    /// cancelled or updated.
    /// </summary>
    public class CancelStopLimitActionPayload : ICancelStopLimitActionPayload
    {
        private ITakeProfitSelectableTransactionOption _takeProfitOption;
        private IStopLossSelectableTransactionOption _stopLossOption;
        /// <summary>
        /// The update actions in this document never set this field, so for them it keeps the
        /// enum's default value.
        /// </summary>
        private MarketSettingsType _marketSettingsType;

        public ITakeProfitSelectableTransactionOption TakeProfitOption
        {
            get => _takeProfitOption;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _takeProfitOption = value;
        }
        public IStopLossSelectableTransactionOption StopLossOption
        {
            get => _stopLossOption;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _stopLossOption = value;
        }
        public MarketSettingsType MarketSettingsType
        {
            get => _marketSettingsType;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set => _marketSettingsType = value;
        }

        /// <summary>
        /// Either option is enough. A null option counts as not selected, so with both options null
        /// this is false. For example, take-profit with cancel selected and a null stop-loss gives
        /// true.
        /// </summary>
        public bool ShouldCancel
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _takeProfitOption?.IsCancelSelected is true || _stopLossOption?.IsCancelSelected is true;
        }

        /// <summary>
        /// This uses the same either-option rule as ShouldCancel but reads a separate property, so
        /// both flags can be true at once.
        /// </summary>
        public bool ShouldUpdate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _takeProfitOption?.IsUpdateSelected is true || _stopLossOption?.IsUpdateSelected is true;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CancelStopLimitActionPayload()
        {
        }
    }
}
