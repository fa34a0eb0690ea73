namespace SOLRIRO.Spotlight.Services
{
    /// <summary>
    /// The spotlight tours (the platform tooltips) as the first-time set-up turns them on or off.
    /// </summary>
    public interface ISpotlightInteractor
    {
        void HideAll();

        void UnhideAll();

        /// <summary>
        /// Whether the tours are hidden, as HideAll and UnhideAll last left them.
        /// </summary>
        bool AreAllHidden { get; }
    }
}
