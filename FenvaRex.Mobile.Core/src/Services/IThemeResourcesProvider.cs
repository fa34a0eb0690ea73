/*
 * Loads theme definitions asynchronously as a read-only list of ThemeDefinition values. The method
 * takes no arguments, so their source is left to implementers.
 */
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Attributes;
using FenvaRex.Mobile.Core.Enums.Theme;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.ExecutionContextInfrastructure.Enums;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Services
{
    public interface IThemeResourcesProvider
    {
        [UiMethod(UiThreadUsage.NotApplicable)]
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IReadOnlyList<ThemeDefinition>> LoadDefinitions();
    }
}
