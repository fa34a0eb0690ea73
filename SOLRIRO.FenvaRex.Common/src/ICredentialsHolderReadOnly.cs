/*
 * Read-only view of the credentials, extended by ICredentialsHolder and implemented by
 * CredentialsHolder, exposing session id, username and change notification.
 */
using System;
using System.Runtime.CompilerServices;

namespace SOLRIRO.FenvaRex.Common
{
    public interface ICredentialsHolderReadOnly
    {
        event EventHandler CredentialsChanged;

        string CurrentSessionId
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }

        string CurrentUsername
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get;
        }
    }
}
