namespace SOLRIRO.Common
{
    /// <summary>
    /// What a screen last updated.
    /// </summary>
    public enum HistoryLastUpdateType
    {
        Order
    }
}
