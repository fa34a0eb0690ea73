using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.Runtime.CompilerServices;
using SOLRIRO.Shared.Abstractions.Enums;

namespace FenvaRex.Mobile.Core.Models.Common.Interfaces
{
    /// <summary>
    /// Wrapps essential data for <see cref="IFullscreenActionDataPO"/> implementers.
    /// </summary>
    public interface IFullscreenActionDataPO
    {
        /// <summary>
        /// Gets title to be displayed.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        string Title { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Gets message to be displayed.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        string Message { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Gets action type enumeration value (<see cref="FullScreenActionType"/>).
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        FullScreenActionType Type { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
