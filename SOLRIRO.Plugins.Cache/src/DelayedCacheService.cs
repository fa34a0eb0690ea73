/*
 * Serves a value of type T from an IStorage key and refreshes it from an external async loader.
 * GetData returns stored data at once and starts a background refresh; on a miss it awaits the
 * load, then reads storage. Refreshes run one at a time behind a one-slot semaphore. Each refresh
 * skips the write when the loaded value equals the cached one, and raises DataUpdated only when it
 * runs in the background. After Dispose, GetData and InvalidateCache throw
 * ObjectDisposedException.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using SOLRIRO.Plugins.Cache.Interfaces;
using SOLRIRO.Plugins.Cache.Plugins;
using NLog;


namespace SOLRIRO.Plugins.Cache
{
    public class DelayedCacheService<T> : IDelayedCacheService<T>
        where T : class
    {
        private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        private readonly Func<CancellationToken, Task<T>> _getExternalDataFunc;
        /// <summary>
        /// An initial count of 1 lets only one load-and-store run at a time, so concurrent
        /// refreshes queue in WaitAsync.
        /// </summary>
        private readonly SemaphoreSlim _semaphore = new SemaphoreSlim(1);
        private readonly IStorage _storage;
        private readonly string _storageKey;
        private bool _isDisposed = false;

        //        ---   Builders   ---        


        public DelayedCacheService(IStorage storage, 
            string storageKey,
            Func<CancellationToken, Task<T>> getExternalDataFunc,
            T initialData = null)
        {
            _storage = storage;
            _storageKey = storageKey;
            _getExternalDataFunc = getExternalDataFunc;

            if (initialData != null)
                _storage.SetData(storageKey, initialData);
        }


        //        ---   Events   ---        


        public event EventHandler<T> DataUpdated;


        //        ---   Methods   ---        


        public async Task<T> GetData(CancellationToken token)
        {
            CheckIfDisposed();

            if (TryGetCachedData(out var cachedData))
            {
                // Not awaited: the caller gets the cached value now and sees the refreshed one on
                // a later call or through DataUpdated.
                Task.Run(() => UpdateData(token));
                return cachedData;
            }

            // On a miss the load is awaited with the event suppressed, and the method returns
            // whatever storage holds afterwards.
            await UpdateData(token, false);

            return _storage.GetData<T>(_storageKey);
        }

        public void InvalidateCache()
        {
            CheckIfDisposed();

            // TryGetCachedData treats a stored null as a miss, so the next GetData waits for a
            // fresh load.
            _storage.SetData<T>(_storageKey, null);
        }

        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
                _semaphore?.Dispose();

            _isDisposed = true;
        }

        private bool TryGetCachedData(out T cachedData)
        {
            if (!_storage.HasData(_storageKey))
            {
                cachedData = null;
                return false;
            }

            cachedData = _storage.GetData<T>(_storageKey);

            return cachedData != null;
        }

        private async Task UpdateData(
            CancellationToken token, 
            bool shouldDataUpdatedEventBeRaised = true)
        {
            await _semaphore.WaitAsync(token);

            try
            {
                await LoadAndStore(token, shouldDataUpdatedEventBeRaised);
            }
            catch (Exception e)
            {
                // Failures from the loader or from DataUpdated handlers are logged here and not
                // rethrown.
                AnotarLogger.Error(e, $"Method: 'Task UpdateData(CancellationToken, Boolean)'. Line: ~101. {e.Message}");
            }
            finally
            {
                // Releasing in finally keeps a failed load from blocking every later refresh.
                _semaphore.Release();
            }
        }

        private async Task LoadAndStore(CancellationToken token, bool shouldDataUpdatedEventBeRaised = true)
        {
            var externalData = await _getExternalDataFunc(token);

            // Unless T overrides Equals, this compares references, so a freshly loaded object is
            // stored and announced on every refresh.
            if (TryGetCachedData(out var cachedData))
                if(cachedData.Equals(externalData))
                    return;

            _storage.SetData(_storageKey, externalData);

            if (shouldDataUpdatedEventBeRaised)
                DataUpdated?.Invoke(this, externalData);
        }

        private void CheckIfDisposed()
        {
            if (_isDisposed)
                throw new ObjectDisposedException(this.GetType().Name);
        }
    }
}
