/*
 * String keys that name developer options, so code looks each option up through one shared
 * constant instead of a repeated literal.
 */
namespace FenvaRex.Mobile.Core.Services.Constants
{
    public static class DevOptionsKeys
    {
        /// <summary>
        /// The value, not the field name, is the key, so renaming a field keeps the key while
        /// changing a value makes a new one; const values are also fixed into callers when they are
        /// built.
        /// </summary>
        public const string PPEAPI =                      "DevOptionPOPPEAPI";
        public const string ConsoleWindow =               "DevOptionPOConsoleWindow";
        public const string FilterOutDebugLogs =          "DevOptionPOFilterOutDebugLogs";
        public const string Dralelia =               "DevOptionPODralelia";
        public const string DoNotFilterOutExceptions =    "DevOptionPODoNotFilterOutExceptions";
        public const string DiagnosticsClientHandler =    "DevOptionPODiagnosticsClientHandler";
        /// <summary>
        /// Has no prefix, and its value equals its field name.
        /// </summary>
        public const string KVPSpoofing =                 "KVPSpoofing";
        /// <summary>
        /// This key and all the ones after it use the DevOption prefix without PO, unlike the five
        /// before KVPSpoofing.
        /// </summary>
        public const string CollectAppUsageStatistics =   "DevOptionCollectAppUsageStatistics";
        
        //  Mocked Data
        
        public const string UseMocksForV2TradesAndOrders = "DevOptionUseMocksForV2TradesAndOrders";
        public const string UseMocksForSimulations = "DevOptionUseMocksForSimulations";
        public const string UseOnlyMockedData = "DevOptionUseOnlyMockedData";
        
        //  Performance Diagnostic Mode
        public const string PerformanceDiagnostic = "DevOptionPerformanceDiagnostic";
    }
}
