using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Events.ApplicationEvents
{
    /// <summary>
    /// The application events' state manager resolved at start; nothing reads it yet.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class ApplicationEventsStateManager : IApplicationEventsStateManager
    {
    }
}
