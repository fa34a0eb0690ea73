using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Interfaces
{
    /// <summary>
    /// Defines common class infrastructure (members) initialization.
    /// </summary>
    public interface IInitialize
    {
        /// <summary>
        /// Performs infrastructure initialization.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void Initialize();
    }
}
