/*
 * Reports whether app tracking is supported and enabled, and can show the tracking request popup.
 */
namespace FenvaRex.Mobile.Core.Services.Interfaces;

public interface IAppTrackingService
{
    bool IsSupported { get; }
    bool IsTrackingEnabled { get; }
    void RequestTrackingPopup();
}
