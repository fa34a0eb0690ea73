using System;

namespace FenvaRex.Mobile.Core.Exceptions
{
    /// <summary>
    /// The user declined the confirmation of a transaction, so nothing is sent: a cancelled
    /// operation, which is no error for the user.
    /// </summary>
    public class UserCancelTransactionException : OperationCanceledException
    {
    }
}
