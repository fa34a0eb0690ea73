/*
 * Exposes only a read-only IsDirty flag. Nothing here sets or clears it, so that is left to each
 * implementer.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Interfaces
{
    public interface IDirtyStateOwner
    {
        [UiMethod(UiThreadUsage.NotApplicable)]
        bool IsDirty { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
