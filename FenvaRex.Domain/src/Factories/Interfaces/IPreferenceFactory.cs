/*
 * Builds a preference that pairs a string key with a value of type T.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Factories.Interfaces
{
    /// <summary>
    /// T has no constraint, so a value of any type can be stored.
    /// </summary>
    public interface IPreferenceFactory<T>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        IPreference<T> Create(string key, T value);
    }
}
