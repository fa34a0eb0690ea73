using System;
using System.Threading;
using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Commands.Base
{
    /// <summary>
    /// A built command that hands back what its step ends with.
    /// </summary>
    public class ResultCommand<TResult>
    {
        private readonly Func<CancellationToken, Task<TResult>> _step;

        public ResultCommand(Func<CancellationToken, Task<TResult>> step) => _step = step;

        public Task<TResult> ExecuteAsync(CancellationToken cancellationToken) => _step(cancellationToken);
    }

    /// <summary>
    /// A built command that takes a parameter and hands back what its step ends with.
    /// </summary>
    public class ResultCommand<TParameter, TResult>
    {
        private readonly Func<TParameter, CancellationToken, Task<TResult>> _step;

        public ResultCommand(Func<TParameter, CancellationToken, Task<TResult>> step) => _step = step;

        public Task<TResult> ExecuteAsync(TParameter parameter, CancellationToken cancellationToken) => _step(parameter, cancellationToken);
    }
}
