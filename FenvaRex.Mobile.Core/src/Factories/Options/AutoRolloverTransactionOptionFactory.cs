/*
 * Resets an auto-rollover selectable option to a blank baseline. Market, quantity and the shift,
 * limit and stop levels are cleared to null, and direction goes to its default value.
 */
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Options.Interfaces;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Factories.Options.Interfaces;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Factories.Options
{
    [SingleInstanceIoCRegistration(false)]
    public partial class AutoRolloverTransactionOptionFactory : IAutoRolloverTransactionOptionFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetInitialValues(IAutoRolloverSelectableTransactionOption option, bool isAutoRolloverSelected)
        {
            option.Market = null;
            option.Direction = default;
            option.Quantity = null;
            option.LevelShift = null;
            option.LimitLevel = null;
            option.StopLevel = null;
            // Applicability is set true whatever the caller passes; only the selection follows
            // isAutoRolloverSelected.
            option.IsAutoRolloverApplicable = true;
            option.IsAutoRolloverSelected = isAutoRolloverSelected;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public AutoRolloverTransactionOptionFactory()
        { }
    }
}
