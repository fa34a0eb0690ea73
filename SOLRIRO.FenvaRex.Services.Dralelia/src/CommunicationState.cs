namespace SOLRIRO.FenvaRex.Services.Dralelia
{
    /// <summary>
    /// Whether a communication port can take a subscribing request now.
    /// </summary>
    public enum CommunicationState
    {
        Free,
        Busy
    }
}
