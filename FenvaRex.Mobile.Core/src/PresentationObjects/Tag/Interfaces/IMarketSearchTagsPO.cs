namespace FenvaRex.Mobile.Core.PresentationObjects.Tag.Interfaces
{
    /// <summary>
    /// A tag list that knows which of its tags was chosen.
    /// </summary>
    public interface IMarketSearchTagsPO
    {
        ISearchTagPO SelectedTag { get; }
    }
}
