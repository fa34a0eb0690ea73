/*
 * Builds a user from a username together with either a password or a session id.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    public interface IUserFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IUser Create(string username, string password);

        /// <summary>
        /// Both methods take two strings, so only the method name decides what the second string
        /// is.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        IUser CreateFromSessionId(string username, string sessionId);
    }
}
