// Stand-in for the streaming client library Dralelia.DotNetStandard.Client (not served by any registry).
namespace Dralelia.DotNetStandard.Client
{
    /// <summary>Identifies one subscribed table: what was asked and who listens.</summary>
    public class SubscribedTableKey
    {
        public SubscribedTableKey(SimpleTableInfo table, IHandyTableListener listener, bool commandLogic)
        {
            Table = table;
            Listener = listener;
            CommandLogic = commandLogic;
        }

        public SimpleTableInfo Table { get; }
        public IHandyTableListener Listener { get; }
        public bool CommandLogic { get; }
    }
}
