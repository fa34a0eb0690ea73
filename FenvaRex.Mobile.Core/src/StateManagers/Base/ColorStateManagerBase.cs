/*
 * Fixes the value type of StateManagerBase to Color for any state type and exposes it as
 * IColorStateManager, passing the theme repository to the base constructor.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Providers;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.StateManagers.Interfaces;

namespace FenvaRex.Mobile.Core.StateManagers.Base
{
    public abstract class ColorStateManagerBase<TState> : StateManagerBase<Color, TState>, IColorStateManager
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected ColorStateManagerBase(IThemeRepository themeRepository) : base(themeRepository)
        {
        }
    }
}
