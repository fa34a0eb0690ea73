/*
 * Declares a read-only holder of a State value from the Core enums namespace.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Enums;

namespace FenvaRex.Mobile.Core.Interfaces
{
    public interface IOrderStateHolder
    {
        State State
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
