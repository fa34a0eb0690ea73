using FenvaRex.Mobile.Core.Actions.Base.Interfaces;
using FenvaRex.Mobile.Core.Actions.Settings.Parameters;

namespace FenvaRex.Mobile.Core.Actions.Settings.Interfaces
{
    /// <summary>
    /// What callers of HandleRegulatoryMessagesAction use of it.
    /// </summary>
    public interface IHandleRegulatoryMessagesAction : IGuardedAction<RegulatoryMessageTrigger>
    {
    }
}
