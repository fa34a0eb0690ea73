namespace SOLRIRO.Shared.Abstractions.Enums
{
    /// <summary>
    ///     Defines the <see cref="FullScreenActionType" />
    /// </summary>
    public enum FullScreenActionType
    {
        /// <summary>
        ///     The Login
        /// </summary>
        Login = 0,

        /// <summary>
        ///     The FetchingData
        /// </summary>
        FetchingData = 1,

        /// <summary>
        ///     The Reload
        /// </summary>
        Reload = 2,

        /// <summary>
        ///     The Logout
        /// </summary>
        Logout = 3,

        /// <summary>
        ///     The Empty
        /// </summary>
        Empty = 4,

        SwitchAccount = 5,
    }
}
