using System.Threading.Tasks;

namespace FenvaRex.Mobile.Core.Actions.Base
{
    public abstract partial class GuardedAction<TParameter>
    {
        /// <summary>
        /// The run of the action on its parameter alone.
        /// </summary>
        protected virtual Task ExecuteAction(TParameter parameter) => Execute(parameter);
    }
}
