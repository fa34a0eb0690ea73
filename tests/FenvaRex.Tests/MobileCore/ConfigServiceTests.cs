/*
 * Reads a brand CSV and an environment overwrite CSV through a fake file helper, and checks that
 * the overwrite replaces only the keys it names. ConfigService takes both files by resource name,
 * merges them in ReadConfiguration and serves the result through its indexer and flags.
 */
using System.Reflection;
using System.Text;
using FenvaRex.Mobile.Core.Config.EnvironmentConfig;
using FenvaRex.Mobile.Core.Helpers;
using FenvaRex.Mobile.Core.Services;
using SOLRIRO.Shared.Abstractions.Storage;

namespace FenvaRex.Tests.MobileCore;

public class ConfigServiceTests
{
    /// <summary>
    /// Serves embedded resources from Files, keyed by the name GetResourceName returns unchanged. A
    /// name not in Files throws KeyNotFoundException, and the other members throw if called.
    /// </summary>
    private class CsvFiles : IFileHelper
    {
        public Dictionary<string, string> Files = new();
        public T DeserializeJsonFile<T>(string fileName, string jsonResourcePath, Assembly assembly = null) => throw new NotSupportedException();
        public string ReadFile(string fileName, string resourcePath, Assembly assembly = null) => throw new NotSupportedException();
        public string ReadStream(Stream stream) => throw new NotSupportedException();
        public string GetResourceName(string fileName) => fileName;
        public Stream GetEmbeddedResourceStream(string resourceName) => new MemoryStream(Encoding.UTF8.GetBytes(Files[resourceName]));
    }

    private class NoStorage : IConfigStorage
    {
        public bool? PpeApiIsEnabled { set { } }
        public bool? OnlyMockedDataEnabled { get; set; }
    }

    [Fact]
    public void OverwriteConfigWinsKeyByKey()
    {
        var files = new CsvFiles();
        // The Dralelia value carries surrounding spaces, which the assertion on it shows are
        // trimmed.
        files.Files["brand_config-pe.csv"] = string.Join("\n",
            "FenvaRexEnvironment,PE",
            "PerformanceMetricsConfigKeys:PerformanceMetricsEnabled,false",
            "AutomationFeaturesConfigKeys:AutomationFeatures,false",
            "AppDiagnosticConfigKey:MemoryDiagnosticsSupport,false",
            "AppDiagnosticConfigKey:PerformanceDiagnosticsSupportEmailAddress,logs@127.0.0.1",
            "MobileAppConfigKeys:FirstTimeSetUpModuleEnabled,true",
            "UserOnboardingFeaturesConfigKeys:IsPushSoftAskEnabled,false",
            "Urls:CiApi,http://127.0.0.1:1",
            "Urls:Dralelia, http://127.0.0.1:8080 ");
        // The overwrite names two keys. CiApi moves from port 1 to 5005, and AutomationFeatures
        // moves from false to True, whose capital shows the flag parses case-insensitively.
        // Dralelia and FirstTimeSetUpModuleEnabled keep their brand values.
        files.Files["overwrite_config-dev.csv"] = "Urls:CiApi,http://127.0.0.1:5005\nAutomationFeaturesConfigKeys:AutomationFeatures,True";
        var config = new ConfigService(files, new NoStorage())
        {
            BrandConfigEnvironment = EnvironmentType.PE,
            FenvaRexEnvironment = EnvironmentType.Development
        };

        config.ReadConfiguration();

        Assert.Equal("http://127.0.0.1:5005", config["Urls:CiApi"]);
        Assert.Equal("http://127.0.0.1:8080", config["Urls:Dralelia"]);
        Assert.True(config.AutomationEnabled);
        Assert.True(config.FirstTimeSetUpEnabled);
    }
}
