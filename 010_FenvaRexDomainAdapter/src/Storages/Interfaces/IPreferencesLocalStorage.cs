using FenvaRex.Domain.Adapter.Storages.Interfaces;
using System.Collections.Concurrent;
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Adapter.Storages.Interfaces
{
    public interface IPreferencesLocalStorage
    {
        void AddOrUpdate(string key, string value);
        void Clear();
    }
}
