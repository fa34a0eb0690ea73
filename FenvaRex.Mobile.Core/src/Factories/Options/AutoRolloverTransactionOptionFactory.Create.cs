/*
 * Creates auto-rollover options for a market, keeping the one from CreateFromOptions so that
 * Rebuild can re-apply it.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Options;
using FenvaRex.Mobile.Core.Options.Interfaces;

namespace FenvaRex.Mobile.Core.Factories.Options
{
    public partial class AutoRolloverTransactionOptionFactory
    {
        /// <summary>
        /// Null until CreateFromOptions runs, and while it is null Rebuild does nothing.
        /// </summary>
        private IAutoRolloverSelectableTransactionOption _option;

        /// <summary>
        /// An auto-rollover option whose selection given is also its baseline.
        /// </summary>
        public IAutoRolloverSelectableTransactionOption Create(IMarket market, bool isSelected)
        {
            var option = new AutoRolloverSelectableTransactionOption(market);
            option.SetInitialValues(isSelected);
            return option;
        }

        public void CreateFromOptions(IMarket market)
        {
            // Starts unselected and replaces any option kept for an earlier market.
            _option = Create(market, false);
        }

        public void Rebuild()
        {
            if (_option != null)
            {
                // Re-applies the initial values using the option's current selection, not the
                // false it was created with.
                SetInitialValues(_option, _option.IsAutoRolloverSelected);
            }
        }
    }
}
