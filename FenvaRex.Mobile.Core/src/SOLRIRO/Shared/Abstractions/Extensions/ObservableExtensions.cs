/*
 * Adds DoAsync, which awaits an async side effect per element, then re-emits that element.
 */
using System.Reactive;
using System.Reactive.Linq;

namespace SOLRIRO.Shared.Abstractions.Extensions;

public static class ObservableExtensions
{
    public static IObservable<T> DoAsync<T>(
        this IObservable<T> source,
        Func<T, Task> operation)
    {
        // SelectMany does not wait for earlier operations, so slow ones can reorder output, and an
        // operation that throws ends the sequence with OnError.
        return source.SelectMany(async x =>
        {
            await operation(x);
            return x;
        });
    }
}
