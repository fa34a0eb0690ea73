/*
 * Keeps one static secure storage that every caller shares. The constructor and SetImplementation
 * both replace it, and ClearImplementation sets it to null. CleanSecureStorage empties whichever
 * storage is current, and Keys holds the key names used with it.
 */
using System.Runtime.CompilerServices;
using SOLRIRO.Shared.Abstractions.Storage.Secure;

namespace FenvaRex.Mobile.Core.Storage
{
    public class SecureSettings
    {
        /// <summary>
        /// Though it is an instance constructor, it writes the static field, so each new instance
        /// replaces the storage for all callers.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SecureSettings(ISecureStorage secureStorage) => _secureStorage = secureStorage;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void CleanSecureStorage()
        {
            // Throws NullReferenceException if no storage was set, or if ClearImplementation ran
            // last.
            _secureStorage.RemoveAll();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void SetImplementation(
        ISecureStorage settings)
        {
            _secureStorage = settings;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public static void ClearImplementation() => _secureStorage = null;

        public static class Keys
        {
            public const string Username = "Username";
            public const string Usernames = "Usernames";
            public const string Password = "Password";
            public const string AccountSpecificSettings = "AccountSpecificSettings";
        }

        private static ISecureStorage _secureStorage;
    }
}
