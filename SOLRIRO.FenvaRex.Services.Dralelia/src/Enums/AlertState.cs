namespace SOLRIRO.FenvaRex.Services.Dralelia.Enums
{

    /// <summary>
    /// Possible state for an Alert object
    /// </summary>
    public enum AlertState
    {
        /// <summary>
        /// Values are explicit, so stored or sent numbers stay stable if members are reordered.
        /// </summary>
        Added = 0, //the alert wasn't in the cache and it was just add
        Updated = 1, //The alert was in the cache and now was updated
        Deleted = 2, //the alert in the cache was delted and now is no in the cache
        Triggered = 3,
    }
}
