/*
 * Makes a key and value preference for any value type T.
 */
using FenvaRex.Domain.Models;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Factories.Interfaces;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories
{
    public class PreferenceFactory<T> : IPreferenceFactory<T>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public PreferenceFactory()
        {
        }
    

        /// <summary>
        /// The key and value are passed through unchanged, and null values are not checked here.
        /// </summary>
        public IPreference<T> Create(string key, T value)
        {
            return new Preference<T>(key, value);
        }
    }
}
