using FenvaRex.Mobile.Core.Services.Constants;

namespace FenvaRex.Mobile.Core.Models.Dev
{
    /// <summary>
    /// Names of the developer options and option groups; the switchable ones are stored under the
    /// DevOptionsKeys they name.
    /// </summary>
    public static class DevOptions
    {
        public const string Mocks = nameof(Mocks);
        public const string Api = nameof(Api);
        public const string Logs = nameof(Logs);
        public const string PPEApi = DevOptionsKeys.PPEAPI;
        public const string FilterOutDebugStringLogsEnabled = DevOptionsKeys.FilterOutDebugLogs;
        public const string ConsoleWindowEnabled = DevOptionsKeys.ConsoleWindow;
        public const string MocksForV2TradesAndOrders = DevOptionsKeys.UseMocksForV2TradesAndOrders;
        public const string OnlyMockedDataForSimulations = DevOptionsKeys.UseOnlyMockedData;
        public const string MocksForSimulations = DevOptionsKeys.UseMocksForSimulations;
    }
}
