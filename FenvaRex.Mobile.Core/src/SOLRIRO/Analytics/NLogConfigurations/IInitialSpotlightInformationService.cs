namespace SOLRIRO.Analytics.NLogConfigurations
{
    /// <summary>
    /// The spotlight (in-app marketing) information loaded when the user signs in.
    /// </summary>
    public interface IInitialSpotlightInformationService
    {
    }
}
