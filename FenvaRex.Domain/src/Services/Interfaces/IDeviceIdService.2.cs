/*
 * Exposes a platform idiom and obtains a device identifier string asynchronously.
 */
namespace FenvaRex.Domain.Services.Interfaces;

public interface IDeviceIdService
{
    string PlatformIdiom { get; }

    Task<string> GetDeviceId();
}
