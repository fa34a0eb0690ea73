namespace FenvaRex.Mobile.Core.Factories.Other.Interfaces
{
    /// <summary>
    /// The feedback link's factory (FeedbackUriFactory); no file calls a member of it.
    /// </summary>
    public interface IFeedbackUriFactory
    {
    }
}
