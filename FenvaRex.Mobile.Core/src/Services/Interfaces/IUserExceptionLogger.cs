using System;

namespace FenvaRex.Mobile.Core.Services.Interfaces
{
    /// <summary>
    /// The log of what went wrong for the user that the app carried on from.
    /// </summary>
    public interface IUserExceptionLogger
    {
        void LogWarning(Exception exception, string message);
    }
}
