/*
 * Loads the up/down theme definitions asynchronously and returns them as a read-only list.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Enums.Theme;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    public interface IUpDownThemeResourceProvider
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        Task<IReadOnlyList<UpDownThemeDefinition>> LoadDefinitions();
    }
}
