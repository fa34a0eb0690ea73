// Stand-in for the device's system settings (the phone's settings app and its notification page):
// the console has none to open, so every request says it was not opened.
using System.Threading.Tasks;
using FenvaRex.Mobile.Core.Services.Interfaces;

namespace FenvaRex.Host
{
    public class HostSystemService : ISystemService
    {
        public Task<bool> OpenSystemSettings() => Task.FromResult(false);

        public Task<bool> OpenNotificationSettings() => Task.FromResult(false);
    }
}
