// Stand-in for the streaming client library Dralelia.DotNetStandard.Client (not served by any registry).
namespace Dralelia.DotNetStandard.Client
{
    public interface IHandyTableListener
    {
        void OnUpdate(int itemPos, string itemName, IUpdateInfo update);
        void OnSnapshotEnd(int itemPos, string itemName);
        void OnRawUpdatesLost(int itemPos, string itemName, int lostUpdates);
        void OnUnsubscr(int itemPos, string itemName);
        void OnUnsubscrAll();
    }
}
