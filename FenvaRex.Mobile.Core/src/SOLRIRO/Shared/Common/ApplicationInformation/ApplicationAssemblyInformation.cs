namespace SOLRIRO.Shared.Common.ApplicationInformation
{
    /// <summary>
    /// Names of the running application, used as prefixes of logger names.
    /// </summary>
    public class ApplicationAssemblyInformation
    {
        public static ApplicationAssemblyInformation Current { get; } = new ApplicationAssemblyInformation();

        public string SolriroApplicationPrefix => "SOLRIRO";
    }
}
