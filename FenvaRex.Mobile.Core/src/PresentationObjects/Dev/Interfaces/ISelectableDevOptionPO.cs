/*
 * Extends the developer option contract with a read-only IsEnabled flag, on top of the title and
 * the nested flag.
 */
#region Using Directives

using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;
using System.Runtime.CompilerServices;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Dev.Interfaces
{
    public interface ISelectableDevOptionPO : IDevOptionPO
    {
        bool IsEnabled
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
