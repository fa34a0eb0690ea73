using MvvmCross;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core
{
    /// <summary>
    /// The signed-in account, for screens that key themselves by its log-in.
    /// </summary>
    public static class AccountManager
    {
        /// <summary>
        /// The user name the session was opened with.
        /// </summary>
        public static string Weblogin => Mvx.IoCProvider.Resolve<ICredentialsHolderReadOnly>().CurrentUsername;
    }
}
