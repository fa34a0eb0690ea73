using System;
using System.Linq;
using FenvaRex.Mobile.Core.Common.Interfaces;
using MvvmCross.IoC;

namespace FenvaRex.Mobile.Core
{
    public static class IoCProviderConstructExtensions
    {
        /// <summary>
        /// Builds the type with its longest constructor: each parameter takes the first argument
        /// of its type, else the registered service; then it is given what its IInjector
        /// interfaces ask for, as the container gives the services it builds.
        /// </summary>
        public static object Resolve(this IMvxIoCProvider provider, Type type, object[] arguments)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var values = constructor.GetParameters()
                .Select(parameter => arguments.FirstOrDefault(parameter.ParameterType.IsInstanceOfType) ?? provider.Resolve(parameter.ParameterType))
                .ToArray();
            var service = constructor.Invoke(values);
            foreach (var injector in type.GetInterfaces().Where(i => i.IsGenericType && i.GetGenericTypeDefinition() == typeof(IInjector<>)))
            {
                var dependencyType = injector.GetGenericArguments()[0];
                if (provider.CanResolve(dependencyType))
                    injector.GetMethod(nameof(IInjector<object>.Inject)).Invoke(service, new[] { provider.Resolve(dependencyType) });
            }
            return service;
        }
    }
}
