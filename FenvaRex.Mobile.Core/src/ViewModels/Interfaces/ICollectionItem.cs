namespace FenvaRex.Mobile.Core.ViewModels.Interfaces
{
    /// <summary>
    /// An item of a selectable collection (a tab, a list entry).
    /// </summary>
    public interface ICollectionItem
    {
        string Title { get; }

        bool Selected { set; }

        /// <summary>
        /// Whether the item was opened on purpose rather than restored or defaulted.
        /// </summary>
        bool IsOpenedWithIntention { set; }
    }
}
