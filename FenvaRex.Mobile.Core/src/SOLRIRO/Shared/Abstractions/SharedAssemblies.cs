using System.Reflection;

namespace SOLRIRO.Shared.Abstractions
{
    /// <summary>
    /// The assembly holding the shared abstractions (built into Mobile.Core here), for scanning.
    /// </summary>
    public static class SharedAssemblies
    {
        public static readonly Assembly Abstractions = typeof(SharedAssemblies).Assembly;
    }
}
