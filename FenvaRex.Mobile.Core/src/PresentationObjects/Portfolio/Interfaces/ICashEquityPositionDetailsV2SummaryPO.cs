/*
 * Extends the position details summary contract for cash equity positions with a book cost already
 * formatted as a string.
 */
#region Using Directives

using System.Runtime.CompilerServices;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Portfolio.Interfaces
{
    public interface ICashEquityPositionDetailsV2SummaryPO : IPositionDetailsV2SummaryPO
    {
        string BookCostFormatted
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
