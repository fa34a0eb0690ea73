namespace SOLRIRO.FenvaRex.Common.Enums
{
    /// <summary>
    /// Network states, from no information through to full internet.
    /// </summary>
    public enum NetworkAccess
    {
        /// <summary>
        /// First member, so it is also the default value of the type.
        /// </summary>
        Unknown,
        None,
        Local,
        ConstrainedInternet,
        Internet
    }
}
