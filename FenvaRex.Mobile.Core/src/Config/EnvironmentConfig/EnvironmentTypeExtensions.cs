namespace FenvaRex.Mobile.Core.Config.EnvironmentConfig
{
    public static class EnvironmentTypeExtensions
    {
        /// <summary>
        /// The environment's part of an embedded resource name: "dev", "pe" or "ppe".
        /// </summary>
        public static string ToEmbeddedResourceKey(this EnvironmentType environmentType) =>
            environmentType == EnvironmentType.Development ? "dev" : environmentType.ToString().ToLowerInvariant();
    }
}
