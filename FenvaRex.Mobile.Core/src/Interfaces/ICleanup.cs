/*
 * Declares a single parameterless Cleanup call, marked UiThreadUsage.NotApplicable, for
 * implementers to fill in.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Interfaces
{
    public interface ICleanup
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        [UiMethod(UiThreadUsage.NotApplicable)]
        void Cleanup();
    }
}
