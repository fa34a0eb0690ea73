/*
 * Event data for a changed client preference. It always carries the preference key and, from the
 * two-argument constructor, the new value. Both values are fixed at construction.
 */
namespace FenvaRex.Domain.EventArguments
{
    #region

    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Runtime.CompilerServices;

    #endregion

    public class ClientPreferenceChangedEventArgs : EventArgs
    {
        #region Fields

        private readonly string _key;

        #endregion

        #region Constructors and Destructors

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ClientPreferenceChangedEventArgs(string key)
        {
            _key = key;
        }

        /// <summary>
        /// A saved preference's change carries its new value too.
        /// </summary>
        public ClientPreferenceChangedEventArgs(string key, string preferenceValue) : this(key)
        {
            PreferenceValue = preferenceValue;
        }

        #endregion

        #region Public Properties

        public string Key
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get => _key; 
        }

        /// <summary>
        /// When the one-argument constructor is used, this stays null.
        /// </summary>
        public string PreferenceValue { get; }

        #endregion
    }
}
