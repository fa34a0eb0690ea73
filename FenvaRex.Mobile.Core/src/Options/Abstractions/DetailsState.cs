namespace FenvaRex.Mobile.Core.Options.Abstractions
{
    /// <summary>
    /// Whether an option's details are still being fetched.
    /// </summary>
    public enum DetailsState
    {
        Loaded,
        Loading
    }
}
