/*
 * Registers the guarded action builder factory under its interface, with no reuse given, so the
 * container's default applies.
 */
using DryIoc;
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Handlers.GuardedActions;
using SOLRIRO.Shared.Infrastructure.IoC;

namespace FenvaRex.Mobile.Core.IoC.Modules
{
	public class GuardedActionsModule : IModule
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Load(IContainer container)
		{
			container.Register<IGuardedActionBuilderFactory, GuardedActionBuilderFactory>();
		}
	}
}
