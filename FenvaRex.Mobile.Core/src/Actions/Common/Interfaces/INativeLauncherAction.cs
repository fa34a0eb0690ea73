using System;
using FenvaRex.Mobile.Core.Actions.Base.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Common.Interfaces
{
    /// <summary>
    /// Opens a URI in the system browser.
    /// </summary>
    public interface INativeLauncherAction : IGuardedAction<Uri>
    {
    }
}
