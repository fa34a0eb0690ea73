using FenvaRex.Mobile.Core.Constants;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using MvvmCross.Localization;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Localization.Interfaces
{
    /// <summary>
    /// Generalizes binding-aware localization for library of basic translations.
    /// </summary>
    public interface ILocalizationProvider : IMvxLanguageBinder
    {
        /// <summary>
        /// Gets string resource translation, using <paramref name="key"/> as key.
        /// </summary>
        /// <param name="key">Key of document purpose constants class <see cref="LocalizationKeys"/>.</param>
        /// <returns>Resource string value, corresponding to key <paramref name="key"/>.</returns>
        [UiMethod(UiThreadUsage.NotApplicable)]
        string this[string key] { [MethodImpl(MethodImplOptions.NoInlining)] get; }

        /// <summary>
        /// The app's texts by name, translated through this provider.
        /// </summary>
        LocalizedAppResources AppResources => new LocalizedAppResources(this);
    }
}
