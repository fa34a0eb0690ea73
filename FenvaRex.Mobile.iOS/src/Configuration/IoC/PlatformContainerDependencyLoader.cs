/*
 * Supplies the iOS dependency module to the core loader, creating a new module each time the
 * property is read.
 */
namespace FenvaRex.Mobile.iOS.Configuration.IoC
{
    using FenvaRex.Mobile.Core.IoC;

    using SOLRIRO.Shared.Infrastructure.IoC;

    internal class PlatformContainerDependencyLoader : CoreContainerDependencyLoader
    {
        protected override IModule PlatformSpecificModule => new PlatformSpecificDependenciesModule();
    }
}
