/*
 * Pairs a key with a task that has already been created and awaits it later, recording the result
 * and a success flag instead of letting an exception escape.
 */
using System;
using System.Threading.Tasks;
using NLog;

namespace FenvaRex.Domain.Adapter.Helpers {
    public class TaskExecutionWrapper<TKey, TResult> {
        private static readonly Logger AnotarLogger = LogManager.GetCurrentClassLogger();

        private readonly Task<TResult> _task;

        public TaskExecutionWrapper(TKey key, Task<TResult> task) {
            _task = task;
            Key = key;
        }

        public TKey Key { get; }

        public TResult Result { get; private set; }

        public bool IsSuccessful { get; private set; }

        /// <summary>
        /// Any exception from the task is logged and leaves IsSuccessful false, so callers check
        /// the flag before reading Result.
        /// </summary>
        public async Task ExecuteAsync() {
            try {
                Result = await _task;
                IsSuccessful = true;
            }
            catch(Exception ex) {
                var line = $"Method: 'Task ExecuteAsync()'. Line: ~32. {ex?.Message}"; AnotarLogger.ErrorException(line, ex); IsSuccessful = false;
            }
        }
    }
}
