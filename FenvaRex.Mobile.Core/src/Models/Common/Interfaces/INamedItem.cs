/*
 * Exposes one read-only string Name. There is no setter and no parameter, so implementers decide
 * where the value comes from.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Models.Common.Interfaces
{
    public interface INamedItem
    {
        [UiMethod(UiThreadUsage.NotApplicable)]
        string Name { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
