// Stand-in for DryIoc's generic registration and resolution helpers.
using System.Reflection;

namespace DryIoc
{
    public static class Registrator
    {
        public static void Register<TService, TImplementation>(this IRegistrator registrator, IReuse reuse = null, IfAlreadyRegistered ifAlreadyRegistered = IfAlreadyRegistered.AppendNotKeyed)
            where TImplementation : TService
            => registrator.Register(typeof(TService), typeof(TImplementation), reuse, ifAlreadyRegistered);

        public static void Register<TImplementation>(this IRegistrator registrator, IReuse reuse = null, IfAlreadyRegistered ifAlreadyRegistered = IfAlreadyRegistered.AppendNotKeyed)
            => registrator.Register(typeof(TImplementation), typeof(TImplementation), reuse, ifAlreadyRegistered);

        public static void Register(this IRegistrator registrator, Type implementationType, IReuse reuse = null, IfAlreadyRegistered ifAlreadyRegistered = IfAlreadyRegistered.AppendNotKeyed)
            => registrator.Register(implementationType, implementationType, reuse, ifAlreadyRegistered);

        public static void RegisterDelegate<TService>(this IRegistrator registrator, Func<IResolverContext, TService> factory, IReuse reuse = null, IfAlreadyRegistered ifAlreadyRegistered = IfAlreadyRegistered.AppendNotKeyed)
            => registrator.RegisterDelegate(typeof(TService), context => factory(context), reuse, ifAlreadyRegistered);

        public static void RegisterInitializer<TTarget>(this IRegistrator registrator, Action<TTarget, IResolverContext> initialize)
            => registrator.RegisterInitializer(typeof(TTarget), (service, context) => initialize((TTarget)service, context));

        public static bool IsRegistered<TService>(this IRegistrator registrator) => registrator.IsRegistered(typeof(TService));

        /// <summary>Registers each concrete type under itself and every interface and base class it has (but not object or IDisposable).</summary>
        public static void RegisterMany(this IRegistrator registrator, IEnumerable<Type> implementationTypes, IReuse reuse = null, IfAlreadyRegistered ifAlreadyRegistered = IfAlreadyRegistered.AppendNotKeyed)
        {
            foreach (var type in implementationTypes.Where(t => t.IsClass && !t.IsAbstract))
            {
                if (reuse == null || reuse == Reuse.Transient)
                {
                    foreach (var serviceType in ServiceTypes(type))
                        registrator.Register(serviceType, type, reuse, ifAlreadyRegistered);
                    continue;
                }
                // One shared instance for all the service types of a reused implementation.
                registrator.Register(type, type, reuse, ifAlreadyRegistered);
                // DryIoc's RegisterMany puts one factory with the given reuse under every service
                // type; here only the concrete type carries the reuse, and each other service type
                // gets a transient delegate that resolves it.
                foreach (var serviceType in ServiceTypes(type).Where(t => t != type))
                    registrator.RegisterDelegate(serviceType, context => context.Resolve(type), Reuse.Transient, ifAlreadyRegistered);
            }
        }

        public static void RegisterMany(this IRegistrator registrator, IEnumerable<Assembly> assemblies, IReuse reuse = null, IfAlreadyRegistered ifAlreadyRegistered = IfAlreadyRegistered.AppendNotKeyed)
            => registrator.RegisterMany(assemblies.SelectMany(a => a.GetTypes()).Where(t => t.IsPublic && !t.IsGenericTypeDefinition), reuse, ifAlreadyRegistered);

        private static IEnumerable<Type> ServiceTypes(Type type)
        {
            yield return type;
            foreach (var i in type.GetInterfaces().Where(i => i != typeof(IDisposable) && !i.IsGenericTypeDefinition))
                yield return i;
            for (var b = type.BaseType; b != null && b != typeof(object); b = b.BaseType)
                yield return b;
        }
    }

    public static class Resolver
    {
        public static TService Resolve<TService>(this IResolver resolver, IfUnresolved ifUnresolved = IfUnresolved.Throw)
            => (TService)(resolver.Resolve(typeof(TService), ifUnresolved) ?? default(TService));

        public static IEnumerable<TService> ResolveMany<TService>(this IResolver resolver)
            => resolver.ResolveMany(typeof(TService)).Cast<TService>();

        public static TService New<TService>(this IContainer container) => (TService)container.New(typeof(TService));
    }
}
