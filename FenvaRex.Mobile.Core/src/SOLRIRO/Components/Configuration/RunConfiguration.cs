namespace SOLRIRO.Components.Configuration
{
    /// <summary>
    /// Run-time switches of the shared components, set by the app at start.
    /// </summary>
    public static class RunConfiguration
    {
        /// <summary>
        /// Whether the HTTP diagnostics handler logs the traffic.
        /// </summary>
        public static bool UseDiagnosticsHandler { get; set; }
    }
}
