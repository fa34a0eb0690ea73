/*
 * Carries the trade's market, side, quantity and levels beside the auto-rollover choice, whose
 * selection is the option's Selected flag.
 */
using FenvaRex.Domain.Enums;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Mobile.Core.Options
{
    /// <summary>
    /// The trade the auto-rollover choice is made for.
    /// </summary>
    public partial class AutoRolloverSelectableTransactionOption
    {
        public IMarket Market { get; set; }

        public Direction Direction { get; set; }

        public decimal? Quantity { get; set; }

        public decimal? LevelShift { get; set; }

        public decimal? LimitLevel { get; set; }

        public decimal? StopLevel { get; set; }

        public bool IsAutoRolloverApplicable { get; set; }

        /// <summary>
        /// Reads and writes Selected directly, so this and OptionAsBoolean hold one value.
        /// </summary>
        public bool IsAutoRolloverSelected
        {
            get => Selected;
            set => Selected = value;
        }
    }
}
