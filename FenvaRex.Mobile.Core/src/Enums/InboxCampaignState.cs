namespace FenvaRex.Mobile.Core.Enums
{
    /// <summary>
    /// Where an inbox campaign stands for the user; the inbox ledger keeps the campaign ids per state.
    /// </summary>
    public enum InboxCampaignState
    {
        UnRead,
        Read,
        Displayed,
        Deleted
    }
}
