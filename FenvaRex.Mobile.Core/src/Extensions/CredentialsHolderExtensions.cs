using System.Threading.Tasks;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Core.Extensions
{
    /// <summary>
    /// The credentials a switch of account holds, set through the read side the actions are handed
    /// (the registered holder is the writable one).
    /// </summary>
    public static class CredentialsHolderExtensions
    {
        extension(ICredentialsHolderReadOnly holder)
        {
            public string CurrentPassword
            {
                get => ((ICredentialsHolder)holder).CurrentPassword;
                set => ((ICredentialsHolder)holder).CurrentPassword = value;
            }

            public string CurrentPasskey
            {
                get => ((ICredentialsHolder)holder).CurrentPasskey;
                set => ((ICredentialsHolder)holder).CurrentPasskey = value;
            }

            public Task SetCurrentUsername(string username)
            {
                ((ICredentialsHolder)holder).SetCurrentUsername(username);
                return Task.CompletedTask;
            }

            public Task SetCurrentSessionId(string sessionId)
            {
                ((ICredentialsHolder)holder).SetCurrentSessionId(sessionId);
                return Task.CompletedTask;
            }
        }
    }
}
