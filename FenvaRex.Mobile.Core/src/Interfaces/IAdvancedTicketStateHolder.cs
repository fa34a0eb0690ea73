/*
 * Declares a holder of a read-write flag saying whether the trade ticket is the advanced one.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Interfaces
{
    public interface IAdvancedTicketStateHolder
    {
        bool IsAdvancedTicket
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set;
        }
    }
}
