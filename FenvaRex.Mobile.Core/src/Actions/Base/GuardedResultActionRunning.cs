using System.Threading.Tasks;
using Anotar.NLog;

namespace FenvaRex.Mobile.Core.Actions.Base
{
    /// <summary>
    /// What the guarded result actions with a parameter call beside their Execute: the run through
    /// the guard, whether the attached command may run, the run mark.
    /// </summary>
    public abstract partial class GuardedResultAction<TParameter, TResult>
    {
        public virtual Task<TResult> ExecuteAsync(TParameter parameter) => ExecuteGuarded(parameter);

        protected void Execute() => LogTo.Debug($"{GetType().Name} runs.");
    }
}
