using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using MvvmCross.ViewModels;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.Abstraction
{
    /// <summary>
    /// Generalizes basic infrastructural functionality for presentation objects (templates).
    /// </summary>
    public interface IPOBase : IBindableBase, ITextSourceHolder, IMvxNotifyPropertyChanged
    {
        /// <summary>
        /// Gets automation identifier.
        /// </summary>
        string AutomationId { [UiMethod(UiThreadUsage.NotApplicable)] [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// Attaches required observable properties change handlers.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void AttachEvents();

        /// <summary>
        /// Detaches required observable properties change handlers.
        /// </summary>
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        void DetachEvents();
    }
}
