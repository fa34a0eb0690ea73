using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Settings.Payloads;
using FenvaRex.Mobile.Core.PresentationObjects.Menu.Interfaces;

namespace FenvaRex.Mobile.Core.Actions.Settings.Interfaces
{
    /// <summary>
    /// What callers of SaveClientPreferenceWithConfirmationAction use of it.
    /// </summary>
    public interface ISaveClientPreferenceWithConfirmationAction : IGuardedDataContextAction<IMenuSwitchItemPO, SaveClientPreferenceWithConfirmationActionPayload>
    {
    }
}
