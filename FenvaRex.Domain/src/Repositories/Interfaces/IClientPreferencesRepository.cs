/*
 * Declares a store of typed client preferences keyed by string. Reads return an IPreference of the
 * requested type, saves and deletes report a bool, and ClientPreferenceChanged carries change
 * events. FetchData takes a hardFetch flag, and ClearData is the reset call.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using FenvaRex.Domain.EventArguments;
using FenvaRex.Domain.Models.Interfaces;

namespace FenvaRex.Domain.Repositories.Interfaces
{
    public interface IClientPreferencesRepository
    {
        event EventHandler<ClientPreferenceChangedEventArgs> ClientPreferenceChanged;
        
        Task<IPreference<T>> Get<T>(string key, CancellationToken cancellationToken = default);
        Task<bool> Save<T>(string key, T value);
        Task<bool> Delete(string key);
        Task ClearData();
        Task FetchData(bool hardFetch, CancellationToken cancellationToken = default);
    }
}
