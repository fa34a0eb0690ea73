/*
 * Makes delayed actions through the IReactiveTimersFactory interface. The factory holds no state
 * and passes the interval and action straight to DelayedAction.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Adapter.Factories.Interfaces;
using FenvaRex.Domain.Adapter.Timers;
using FenvaRex.Domain.Adapter.Timers.Interfaces;

namespace FenvaRex.Domain.Adapter.Factories
{
	public class ReactiveTimersFactory : IReactiveTimersFactory
	{
		#region Constructors

		/// <summary>
		///    Initializes a new instance of the <see cref="ReactiveTimersFactory"/> class.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public ReactiveTimersFactory()
		{
		}

		#endregion

		/// <summary>
		/// Each call returns a new DelayedAction, so callers never share one.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IDelayedAction CreateDelayedAction(TimeSpan interval, Action action) => new DelayedAction(interval, action);
	}
}
