using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// The device security service resolved at start; nothing asks it anything yet.
    /// </summary>
    [SingleInstanceIoCRegistration]
    public class DeviceSecurityService : IDeviceSecurityService
    {
    }
}
