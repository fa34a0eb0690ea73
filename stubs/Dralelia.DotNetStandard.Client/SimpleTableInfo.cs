// Stand-in for the streaming client library Dralelia.DotNetStandard.Client (not served by any registry).
namespace Dralelia.DotNetStandard.Client
{
    /// <summary>A table to subscribe: items (space separated), mode, field schema (space separated), snapshot.</summary>
    public class SimpleTableInfo
    {
        public SimpleTableInfo(string group, string mode, string schema, bool snap)
        {
            Group = group;
            Mode = mode;
            Schema = schema;
            Snapshot = snap;
        }

        public string Group { get; }
        public string Mode { get; }
        public string Schema { get; }
        public bool Snapshot { get; }
        public string DataAdapter { get; set; }
    }
}
