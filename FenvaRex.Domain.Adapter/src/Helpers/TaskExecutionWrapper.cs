/*
 * Pairs a key with a running task so a caller can await many wrappers and then read each result
 * next to its key.
 */
using System;
using System.Threading.Tasks;
using FenvaRex.Domain.Adapter.Logging;
using SOLRIRO.FenvaRex.Common.Logging.Interfaces;

namespace FenvaRex.Domain.Adapter.Helpers
{
  public class TaskExecutionWrapper<TKey, TResult>
  {
    private readonly Task<TResult> _task;
    
    #region properties
    public TKey Key { get; }

    public TResult Result { get; private set; }
    #endregion

    #region constructor
    public TaskExecutionWrapper(TKey key, Task<TResult> task)
    {
      _task = task;
      Key = key;
    }
    #endregion

    #region public methods
    public async Task WaitForDownloadAsync()
    {
      // Result keeps its default value until the task completes, and a faulted task rethrows here
      // and leaves it unset.
      Result = await _task;
    }
    #endregion
  }
}
