using System.Threading;
using FenvaRex.Shared.ExtensionsMethods;
using MvvmCross;

namespace FenvaRex.Mobile.Core.Actions.Base
{
	public abstract partial class GuardedAction<TParameter>
	{
		/// <summary>
		/// The token the action's awaited calls take: cancelled when the user logs out.
		/// </summary>
		protected CancellationToken CancellationToken => CancellationTokenProvider.LogoutCancellationToken.Token;

		/// <summary>
		/// A new instance of a registered type, e.g. one row of a list the action builds.
		/// </summary>
		protected T ActivateInstance<T>() where T : class => Mvx.IoCProvider.Resolve<T>();
	}
}
