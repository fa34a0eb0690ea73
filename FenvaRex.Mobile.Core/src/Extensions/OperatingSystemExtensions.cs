namespace FenvaRex.Mobile.Core.Extensions;

public static class OperatingSystemExtensions
{
    public async static Task SecureBrowserDelayIfRequired(CancellationToken cancellationToken = default)
    {
        // Only iOS below 13.4 waits 500 ms; cancelling the token ends the delay with an exception.
        if (OperatingSystem.IsIOS() && !OperatingSystem.IsIOSVersionAtLeast(13, 4))
            //On IOS version < 13.4 we have to wait before we launch browser https://github.com/dotnet/maui/issues/3759
            await Task.Delay(TimeSpan.FromMilliseconds(500), cancellationToken);
    }
}
