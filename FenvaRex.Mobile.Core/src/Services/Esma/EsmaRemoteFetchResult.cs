namespace FenvaRex.Mobile.Core.Services.Esma;

/// <summary>
/// What a fetch of the remote ESMA (regulatory) data stored: callers rebuild the disclaimer only
/// when a regional disclaimer was saved.
/// </summary>
public class EsmaRemoteFetchResult
{
    public EsmaRemoteFetchResult(bool isRemoteRegionalDisclaimerWasSaved)
    {
        IsRemoteRegionalDisclaimerWasSaved = isRemoteRegionalDisclaimerWasSaved;
    }

    /// <summary>
    /// True when the fetch saved a regional disclaimer from the remote source.
    /// </summary>
    public bool IsRemoteRegionalDisclaimerWasSaved { get; }
}
