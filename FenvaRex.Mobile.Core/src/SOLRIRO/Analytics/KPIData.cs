using System.Collections.Generic;

namespace SOLRIRO.Analytics
{
    /// <summary>
    /// A performance KPI being measured, with the attributes recorded on it while it runs.
    /// </summary>
    public abstract class KPIData
    {
        public const string NotApplicable = "NotApplicable";

        public IDictionary<string, string> Attributes { get; } = new Dictionary<string, string>();
    }
}
