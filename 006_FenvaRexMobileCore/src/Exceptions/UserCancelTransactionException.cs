using System;

namespace FenvaRex.Mobile.Core.Exceptions
{
    /// <summary>
    /// The user declined the confirmation of a transaction, so nothing is sent.
    /// </summary>
    public class UserCancelTransactionException : Exception
    {
    }
}
