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
        Internet,

        /// <summary>
        /// The kinds of connection an application state change tells (a cellular generation, Wi-Fi, or the
        /// internet at large); appended, so the values above keep theirs.
        /// </summary>
        Twog,
        Threeg,
        Fourg,
        Fiveg,
        Wifi,
        Global
    }
}
