/*
 * Presentation object with no data of its own, so only its type tells it apart from other items.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.PresentationObjects.Abstraction;

namespace FenvaRex.Mobile.Core.PresentationObjects
{
    public class DividerItemPO : POBase
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public DividerItemPO()
        {
        }
    }
}
