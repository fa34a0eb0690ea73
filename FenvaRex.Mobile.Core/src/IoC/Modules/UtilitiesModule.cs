/*
 * Registers the font resolver under its interface, with no reuse given, so the container's default
 * reuse applies.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Mobile.Core.Resolvers;
using FenvaRex.Mobile.Core.Resolvers.Interfaces;
using DryIoc;
using SOLRIRO.Shared.Infrastructure.IoC;

namespace FenvaRex.Mobile.Core.IoC.Modules
{
	public class UtilitiesModule : IModule
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Load(IContainer container)
		{
			container.Register<IFontResolver, FontResolver>();
		}
	}
}
