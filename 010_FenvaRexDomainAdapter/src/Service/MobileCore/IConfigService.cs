using System.Collections.Generic;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// The app's configuration, read by key; written from ConfigService's members that use only
    /// framework types, since the adapter sits below the app.
    /// </summary>
    public interface IConfigService
    {
        IReadOnlyDictionary<string, string> Current { get; }

        string this[string configKey] { get; }

        bool AutomationEnabled { get; }

        bool FirstTimeSetUpEnabled { get; }

        bool UseMocksForV2TradesAndOrders { get; }

        bool UseMocksForSimulations { get; }

        bool UseOnlyMockedDataEnabled { get; }
    }
}
