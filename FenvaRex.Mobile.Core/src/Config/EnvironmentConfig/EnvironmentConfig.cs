/*
 * Holds environment and diagnostics settings that Newtonsoft.Json can fill from a JSON document.
 * Each public property is write-only and stores its value in a matching private field.
 */
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;

namespace FenvaRex.Mobile.Core.Config.EnvironmentConfig
{
    public class EnvironmentConfig
    {
        private EnvironmentType _fenvaRexEnvironment;
        private EnvironmentType _brandConfigEnvironment;
        private bool _automationEnabled;
        private bool _onlyMockedDataEnabled;
        private bool _firstTimeSetUpEnabled;
        private bool _performanceMetricsEnabled;
        private bool _androidFrameMetricsServiceEnabled;
        /// <summary>
        /// Stays null unless the JSON gives a value for it.
        /// </summary>
        private string _performanceDiagnosticSupportEmailAddress;
        private bool _memoryMonitorEnabled;

        /// <summary>
        /// StringEnumConverter reads and writes the enum as its member name, for example
        /// "Production" rather than its number, so JSON must use names that exist on
        /// EnvironmentType.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public EnvironmentType FenvaRexEnvironment
        {
            set => _fenvaRexEnvironment = value;
        }

        /// <summary>
        /// Uses the same name-based enum conversion as FenvaRexEnvironment, so the two environments
        /// are set independently from the same kind of string value.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public EnvironmentType BrandConfigEnvironment
        {
            set => _brandConfigEnvironment = value;
        }

        public bool AutomationEnabled
        {
            set => _automationEnabled = value;
        }

        public bool OnlyMockedDataEnabled
        {
            set => _onlyMockedDataEnabled = value;
        }

        public bool FirstTimeSetUpEnabled
        {
            set => _firstTimeSetUpEnabled = value;
        }

        public bool PerformanceMetricsEnabled
        {
            set => _performanceMetricsEnabled = value;
        }

        public bool AndroidFrameMetricsServiceEnabled
        {
            set => _androidFrameMetricsServiceEnabled = value;
        }

        public string PerformanceDiagnosticSupportEmailAddress
        {
            set => _performanceDiagnosticSupportEmailAddress = value;
        }

        public bool MemoryMonitorEnabled
        {
            set => _memoryMonitorEnabled = value;
        }
    }
}
