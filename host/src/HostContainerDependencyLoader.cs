/*
 * Makes the Core's loader use a HostPlatformModule as its platform-specific module. That module is
 * built from the console view and container given to this loader's constructor.
 */
using DryIoc;
using FenvaRex.Mobile.Core.IoC;
using SOLRIRO.Shared.Infrastructure.IoC;

namespace FenvaRex.Host
{
    /// <summary>
    /// The Core's loader with the console head's platform module.
    /// </summary>
    public class HostContainerDependencyLoader : CoreContainerDependencyLoader
    {
        private readonly ConsoleView _view;
        private readonly IContainer _container;

        public HostContainerDependencyLoader(ConsoleView view, IContainer container)
        {
            _view = view;
            _container = container;
        }

        /// <summary>
        /// Each read of this property builds a new module over the same view and container.
        /// </summary>
        protected override IModule PlatformSpecificModule => new HostPlatformModule(_view, _container);
    }
}
