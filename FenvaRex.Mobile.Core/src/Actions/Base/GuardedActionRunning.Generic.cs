using System.Threading.Tasks;
using Anotar.NLog;

namespace FenvaRex.Mobile.Core.Actions.Base
{
	/// <summary>
	/// What the guarded actions with a parameter call beside their Execute: the run through the
	/// guard and the run mark.
	/// </summary>
	public abstract partial class GuardedAction<TParameter>
	{
		public virtual Task ExecuteAsync(TParameter parameter) => ExecuteGuarded(parameter);

		protected void Execute() => LogTo.Debug($"{GetType().Name} runs.");
	}
}
