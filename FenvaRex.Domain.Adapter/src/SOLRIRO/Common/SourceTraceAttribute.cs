using System;

namespace SOLRIRO.Common
{
    /// <summary>
    /// Marks a member whose calls are traced back to their source; it carries no data.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor | AttributeTargets.Method | AttributeTargets.Property, Inherited = false)]
    public sealed class SourceTraceAttribute : Attribute
    {
    }
}
