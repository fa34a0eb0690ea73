/*
 * Returns an event source string for a given event name.
 */
namespace FenvaRex.Mobile.Core.Services.LocalyticsServices.Interfaces
{
    public interface ILocalyticsEventSourceService
    {
        string GetEventSource(string eventName);
    }
}
