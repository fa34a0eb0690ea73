using System.Diagnostics.CodeAnalysis;
using FenvaRex.Mobile.Core.IoC.Modules;
using DryIoc;
using MvvmCross.IoC;
using FenvaRex.Mobile.Application.UiLibrary.Infrastructure.ViewModels;

namespace FenvaRex.Mobile.Core.IoC
{
	/// <summary>
	/// Abstract base class; each platform supplies its own module through PlatformSpecificModule.
	/// </summary>
	[ExcludeFromCodeCoverage]
	public abstract class CoreContainerDependencyLoader
    {
		protected abstract SOLRIRO.Shared.Infrastructure.IoC.IModule PlatformSpecificModule { get; }


        /// <summary>
        /// Contains no statements, so it activates nothing.
        /// </summary>
        private static void RunAutoActivateServices(DryIoc.IContainer container)
        {
        }
	}
}
