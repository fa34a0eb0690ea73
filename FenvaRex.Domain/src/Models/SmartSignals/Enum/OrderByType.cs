namespace FenvaRex.Domain.Models.SmartSignals.Enum
{
    /// <summary>
    /// The direction a signal list is sorted in: the newest (largest key) first, or the oldest.
    /// </summary>
    public enum OrderByType
    {
        NewestFirst,
        OldestFirst
    }
}
