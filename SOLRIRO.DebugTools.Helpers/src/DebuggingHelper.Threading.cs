/*
 * Lets code pause at a keyed point until other code releases it. InitializeWaitingTask stores a
 * pending task under the key, WaitIfInitialized hands that task out, and ReleaseWaitingTask
 * completes it and drops the key. All callers share one static map.
 */
using System.Collections.Generic;
using System.Threading.Tasks;

namespace SOLRIRO.DebugTools.Helpers {
    public static partial class DebuggingHelper {
        public static class Threading {
            private static readonly IDictionary<object, TaskCompletionSource<bool>> WaitingTasks = new Dictionary<object, TaskCompletionSource<bool>>();

            public static void InitializeWaitingTask(object key) {
                var taskCompletionSource = new TaskCompletionSource<bool>();
                WaitingTasks[key] = taskCompletionSource;
            }

            public static Task WaitIfInitialized(object key) {
                // An unknown or already released key yields a completed task, so awaiting it does
                // not block.
                return WaitingTasks.TryGetValue(key, out var task)
                           ? task.Task
                           : Task.CompletedTask;
            }

            public static void ReleaseWaitingTask(object key) {
                if (WaitingTasks.TryGetValue(key, out var task)) {
                    task.TrySetResult(true);
                }

                WaitingTasks.Remove(key);
            }
        }
    }
}
