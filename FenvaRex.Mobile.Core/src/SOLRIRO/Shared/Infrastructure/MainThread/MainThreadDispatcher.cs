/*
 * Implements IMainThreadDispatcher by forwarding each overload to MAUI's
 * MainThread.InvokeOnMainThreadAsync. The returned task completes once the action, or the task it
 * returns, has finished on the UI thread.
 */
using Microsoft.Maui.ApplicationModel;
using SOLRIRO.Shared.Abstractions.MainThread;

namespace SOLRIRO.Shared.Infrastructure.MainThread;

public class MainThreadDispatcher : IMainThreadDispatcher
{
    public Task InvokeOnMainThreadAsync(Action action)
    {
        return Microsoft.Maui.ApplicationModel.MainThread.InvokeOnMainThreadAsync(action);
    }

    public Task InvokeOnMainThreadAsync(Func<Task> funcTask)
    {
        return Microsoft.Maui.ApplicationModel.MainThread.InvokeOnMainThreadAsync(funcTask);
    }

    public Task<T> InvokeOnMainThreadAsync<T>(Func<Task<T>> funcTask)
    {
        return Microsoft.Maui.ApplicationModel.MainThread.InvokeOnMainThreadAsync(funcTask);
    }
}
