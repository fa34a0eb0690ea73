/*
 * Orchestrator for transaction limit options, and also an ISubscriber. It works on property names.
 */
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Orchestrators.Interfaces
{
    public interface ITransactionLimitOptionOrchestrator : ISubscriber
    {
        /// <summary>
        /// With CallerMemberName the name defaults to the calling member, so a property can call it
        /// with no argument.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        bool IsConstantProperty([CallerMemberName] string propertyName = null);

        [MethodImpl(MethodImplOptions.NoInlining)]
        void RaiseSubjectOnPropertyChanged([CallerMemberName] string propertyName = null);
    }
}
