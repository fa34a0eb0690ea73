// Stand-in for Xamarin.Essentials device APIs: connectivity, device info, browser, phone dialer.
using NLog;

namespace Xamarin.Essentials
{
    public enum NetworkAccess
    {
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }

    public class ConnectivityChangedEventArgs : EventArgs
    {
        public ConnectivityChangedEventArgs(NetworkAccess networkAccess)
        {
            NetworkAccess = networkAccess;
        }

        public NetworkAccess NetworkAccess { get; }
    }

    /// <summary>This machine is taken to have internet access; a host may change it and raise the event.</summary>
    public enum ConnectionProfile
    {
        Unknown,
        Bluetooth,
        Cellular,
        Ethernet,
        WiFi
    }

    public static class Connectivity
    {
        private static NetworkAccess _current = NetworkAccess.Internet;

        public static NetworkAccess CurrentNetworkAccess
        {
            get => _current;
            set
            {
                if (_current == value) return;
                _current = value;
                ConnectivityChanged?.Invoke(null, new ConnectivityChangedEventArgs(value));
            }
        }

        public static event EventHandler<ConnectivityChangedEventArgs> ConnectivityChanged;
    }

    public static class DeviceInfo
    {
        public static string Manufacturer => "FenvaRex";
        public static string Model => "Headless";
        public static Version Version => Environment.OSVersion.Version;
        public static string VersionString => Version.ToString();
    }

    public enum BrowserLaunchMode
    {
        SystemPreferred,
        External
    }

    /// <summary>No browser here: the address is logged.</summary>
    public static class Browser
    {
        private static readonly Logger Log = LogManager.GetLogger(nameof(Browser));

        public static Task OpenAsync(string uri) => OpenAsync(new Uri(uri), BrowserLaunchMode.SystemPreferred);

        public static Task OpenAsync(string uri, BrowserLaunchMode launchMode) => OpenAsync(new Uri(uri), launchMode);

        public static Task OpenAsync(Uri uri) => OpenAsync(uri, BrowserLaunchMode.SystemPreferred);

        public static Task OpenAsync(Uri uri, BrowserLaunchMode launchMode)
        {
            Log.Info("Browser open ({0}): {1}", launchMode, uri);
            return Task.CompletedTask;
        }
    }

    /// <summary>No other apps here: any absolute URI counts as openable and opening it is logged.</summary>
    public static class Launcher
    {
        private static readonly Logger Log = LogManager.GetLogger(nameof(Launcher));

        public static Task<bool> CanOpenAsync(string uri) => Task.FromResult(Uri.TryCreate(uri, UriKind.Absolute, out _));

        public static Task OpenAsync(string uri)
        {
            Log.Info("Launcher open: {0}", uri);
            return Task.CompletedTask;
        }
    }

    /// <summary>No dialer here: the number is logged.</summary>
    public static class PhoneDialer
    {
        private static readonly Logger Log = LogManager.GetLogger(nameof(PhoneDialer));

        public static void Open(string number) => Log.Info("Phone dialer open: {0}", number);
    }
}

namespace Xamarin.Essentials.Interfaces
{
    public interface IBrowser
    {
        Task OpenAsync(string uri);
    }
}

namespace Xamarin.Essentials
{
    /// <summary>Named by an alias in the callers; none of its members is called.</summary>
    public static class FileSystem
    {
    }
}
