using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.PresentationObjects.Abstraction
{
    /// <summary>
    /// Generalizes binding-aware localization for library of basic translations.
    /// </summary>
    public interface ITextSourceHolder 
    {
        /// <summary>
        /// Gets encapsulated <see cref="ILocalizationProvider"/> instance and forwards <see cref="ILocalizationProvider"/> functionality.
        /// </summary>
        [UiMethod(UiThreadUsage.RequiredIfInvokedInWorkerThread)]
        ILocalizationProvider LocalizationProvider { [MethodImpl(MethodImplOptions.NoInlining)] get; }
    }
}
