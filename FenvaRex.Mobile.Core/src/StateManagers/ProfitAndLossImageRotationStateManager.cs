/*
 * Maps a decimal profit-and-loss amount to an image rotation value: 0 for a profit, -90 for
 * exactly zero and -180 for a loss; the parameter argument is ignored.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Providers;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.StateManagers.Base;

namespace FenvaRex.Mobile.Core.StateManagers
{
    public class ProfitAndLossImageRotationStateManager : StateManagerBase<int, decimal>
    {
        private const int RotationNoChange = -90;
        private const int RotationLoss = -180;
        private const int RotationProfit = 0;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ProfitAndLossImageRotationStateManager()
        {
        }

        public override int GetValue(decimal state, object parameter)
        {
            if (state > decimal.Zero)
            {
                return RotationProfit;
            }

            // Decimal equality ignores scale, so 0.00m counts as zero and gives -90, while -0.01m
            // gives -180.
            return state == decimal.Zero ? RotationNoChange : RotationLoss;
        }
    }
}
