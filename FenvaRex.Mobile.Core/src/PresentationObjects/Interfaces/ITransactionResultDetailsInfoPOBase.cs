/*
 * Base contract for a details section on a transaction result screen: a presentation object that
 * is also an ISubscriber and shows a read-only title.
 */
#region Using Directives

using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

#endregion

namespace FenvaRex.Mobile.Core.PresentationObjects.Interfaces
{
    public interface ITransactionResultDetailsInfoPOBase : IPOBase, ISubscriber
    {
        string Title
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
