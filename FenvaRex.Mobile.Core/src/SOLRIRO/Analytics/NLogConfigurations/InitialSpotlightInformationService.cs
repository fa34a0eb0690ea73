namespace SOLRIRO.Analytics.NLogConfigurations
{
    /// <summary>
    /// The spotlight information loaded at sign-in; its callers (NIGOService, InboxCampaignsService)
    /// only hold it, so it carries no members yet.
    /// </summary>
    public class InitialSpotlightInformationService : IInitialSpotlightInformationService
    {
    }
}
