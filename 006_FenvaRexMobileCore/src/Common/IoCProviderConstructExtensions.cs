using System;
using System.Linq;
using MvvmCross.IoC;

namespace FenvaRex.Mobile.Core
{
    public static class IoCProviderConstructExtensions
    {
        /// <summary>
        /// Builds the type with its longest constructor: each parameter takes the first argument
        /// of its type, else the registered service.
        /// </summary>
        public static object Resolve(this IMvxIoCProvider provider, Type type, object[] arguments)
        {
            var constructor = type.GetConstructors().OrderByDescending(c => c.GetParameters().Length).First();
            var values = constructor.GetParameters()
                .Select(parameter => arguments.FirstOrDefault(parameter.ParameterType.IsInstanceOfType) ?? provider.Resolve(parameter.ParameterType))
                .ToArray();
            return constructor.Invoke(values);
        }
    }
}
