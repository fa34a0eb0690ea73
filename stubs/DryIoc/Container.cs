// Stand-in for DryIoc's Container: registrations with reuse, constructor injection (the longest constructor
// whose arguments it can supply), Lazy/Func/Func-with-argument/IEnumerable/array injection, initializers and scopes.
using System.Collections;
using System.Collections.Concurrent;
using System.Reflection;

namespace DryIoc
{
    public class Container : IContainer
    {
        private sealed class Registration
        {
            public Type ImplementationType;
            public Func<IResolverContext, object> Factory;
            public IReuse Reuse;
        }

        private sealed class Shared
        {
            public readonly Dictionary<Type, List<Registration>> Registrations = new();
            public readonly List<(Type Type, Action<object, IResolverContext> Initialize)> Initializers = new();
            public readonly ConcurrentDictionary<Registration, object> Singletons = new();
        }

        private readonly Shared _shared;
        private readonly ConcurrentDictionary<Registration, object> _scoped = new();
        private readonly Container _parent;
        private readonly List<IDisposable> _disposables = new();
        [ThreadStatic] private static HashSet<Type> _resolving;
        [ThreadStatic] private static (Type Type, object Value)? _argument;

        public Container()
        {
            _shared = new Shared();
        }

        private Container(Container parent)
        {
            _shared = parent._shared;
            _parent = parent;
        }

        #region IRegistrator

        public void Register(Type serviceType, Type implementationType, IReuse reuse = null, IfAlreadyRegistered ifAlreadyRegistered = IfAlreadyRegistered.AppendNotKeyed)
        {
            if (implementationType.IsAbstract || implementationType.IsInterface)
                throw new ContainerException($"Cannot register {implementationType}: it is not a concrete type.");
            if (!serviceType.IsAssignableFrom(implementationType) && !serviceType.IsGenericTypeDefinition)
                throw new ContainerException($"{implementationType} does not implement {serviceType}.");
            Add(serviceType, new Registration { ImplementationType = implementationType, Reuse = reuse ?? Reuse.Transient }, ifAlreadyRegistered);
        }

        public void RegisterDelegate(Type serviceType, Func<IResolverContext, object> factory, IReuse reuse = null, IfAlreadyRegistered ifAlreadyRegistered = IfAlreadyRegistered.AppendNotKeyed)
            => Add(serviceType, new Registration { Factory = factory, Reuse = reuse ?? Reuse.Transient }, ifAlreadyRegistered);

        public void RegisterInitializer(Type serviceType, Action<object, IResolverContext> initialize)
        {
            lock (_shared) _shared.Initializers.Add((serviceType, initialize));
        }

        public bool IsRegistered(Type serviceType)
        {
            lock (_shared) return _shared.Registrations.TryGetValue(serviceType, out var list) && list.Count > 0;
        }

        private void Add(Type serviceType, Registration registration, IfAlreadyRegistered ifAlreadyRegistered)
        {
            lock (_shared)
            {
                if (!_shared.Registrations.TryGetValue(serviceType, out var list))
                    _shared.Registrations[serviceType] = list = new List<Registration>();
                if (list.Count > 0)
                    switch (ifAlreadyRegistered)
                    {
                        case IfAlreadyRegistered.Throw:
                            throw new ContainerException($"{serviceType} is already registered.");
                        case IfAlreadyRegistered.Keep:
                            return;
                        case IfAlreadyRegistered.Replace:
                            list.Clear();
                            break;
                        case IfAlreadyRegistered.AppendNewImplementation:
                            if (registration.ImplementationType != null && list.Any(r => r.ImplementationType == registration.ImplementationType))
                                return;
                            break;
                    }
                list.Add(registration);
            }
        }

        #endregion

        #region IResolver

        public object Resolve(Type serviceType, IfUnresolved ifUnresolved = IfUnresolved.Throw)
        {
            if (TryResolve(serviceType, out var service))
                return service;
            if (ifUnresolved == IfUnresolved.Throw)
                throw new ContainerException($"Unable to resolve {serviceType}: it is not registered.");
            return null;
        }

        public IEnumerable<object> ResolveMany(Type serviceType)
        {
            List<Registration> list;
            lock (_shared)
                list = _shared.Registrations.TryGetValue(serviceType, out var found) ? found.ToList() : new List<Registration>();
            if (list.Count == 0 && serviceType.IsGenericType && _shared.Registrations.ContainsKey(serviceType.GetGenericTypeDefinition()))
                lock (_shared) list = _shared.Registrations[serviceType.GetGenericTypeDefinition()].ToList();
            // The services are all made at once into a list; DryIoc's ResolveMany by default
            // returns a lazy sequence that resolves each item as it is enumerated.
            return list.Select(r => Get(serviceType, r)).ToList();
        }

        public IResolverContext OpenScope() => new Container(this);

        public object New(Type concreteType)
        {
            var service = Construct(concreteType);
            Initialize(service);
            return service;
        }

        private bool TryResolve(Type serviceType, out object service)
        {
            Registration registration = null;
            lock (_shared)
            {
                if (_shared.Registrations.TryGetValue(serviceType, out var list)
                    || serviceType.IsGenericType && _shared.Registrations.TryGetValue(serviceType.GetGenericTypeDefinition(), out list))
                {
                    if (list.Count > 1)
                        throw new ContainerException($"Expecting a single default registration of {serviceType} but found {list.Count}.");
                    registration = list.FirstOrDefault();
                }
            }
            if (registration != null)
            {
                service = Get(serviceType, registration);
                return true;
            }
            return TryResolveWrapper(serviceType, out service);
        }

        /// <summary>Lazy&lt;T&gt;, Func&lt;T&gt;, IEnumerable&lt;T&gt;, IList&lt;T&gt;, IReadOnlyList&lt;T&gt; and T[] of registered services.</summary>
        private bool TryResolveWrapper(Type serviceType, out object service)
        {
            service = null;
            if (serviceType.IsArray)
            {
                var items = ResolveMany(serviceType.GetElementType()).ToArray();
                var array = Array.CreateInstance(serviceType.GetElementType(), items.Length);
                Array.Copy(items, array, items.Length);
                service = array;
                return true;
            }
            if (!serviceType.IsGenericType)
                return false;
            var definition = serviceType.GetGenericTypeDefinition();
            var argument = serviceType.GetGenericArguments()[0];
            if (definition == typeof(IEnumerable<>) || definition == typeof(IList<>) || definition == typeof(IReadOnlyList<>))
            {
                service = TryResolveWrapper(argument.MakeArrayType(), out var array) ? array : null;
                return true;
            }
            if (definition == typeof(Lazy<>) && IsResolvable(argument))
            {
                var factory = MakeFactory(argument);
                service = Activator.CreateInstance(serviceType, factory, true);
                return true;
            }
            if (definition == typeof(Func<>) && IsResolvable(argument))
            {
                service = MakeFactory(argument);
                return true;
            }
            if (definition == typeof(Func<,>) && IsResolvable(serviceType.GetGenericArguments()[1]))
            {
                var method = typeof(Container).GetMethod(nameof(FactoryWithArgument), BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(serviceType.GetGenericArguments());
                service = method.Invoke(this, null);
                return true;
            }
            return false;
        }

        private Delegate MakeFactory(Type serviceType)
        {
            var method = typeof(Container).GetMethod(nameof(Factory), BindingFlags.NonPublic | BindingFlags.Instance).MakeGenericMethod(serviceType);
            return (Delegate)method.Invoke(this, null);
        }

        private Func<T> Factory<T>() => () => (T)Resolve(typeof(T));

        /// <summary>Func&lt;TArg, T&gt;: resolves T, handing the argument to its constructor's TArg parameter.</summary>
        private Func<TArg, T> FactoryWithArgument<TArg, T>() => value =>
        {
            var previous = _argument;
            _argument = (typeof(TArg), value);
            try { return (T)Resolve(typeof(T)); }
            finally { _argument = previous; }
        };

        private bool IsResolvable(Type serviceType)
        {
            if (IsRegistered(serviceType) || serviceType.IsGenericType && IsRegistered(serviceType.GetGenericTypeDefinition()))
                return true;
            if (serviceType.IsArray)
                return true;
            if (!serviceType.IsGenericType)
                return false;
            var definition = serviceType.GetGenericTypeDefinition();
            return definition == typeof(IEnumerable<>) || definition == typeof(IList<>) || definition == typeof(IReadOnlyList<>)
                || (definition == typeof(Lazy<>) || definition == typeof(Func<>)) && IsResolvable(serviceType.GetGenericArguments()[0])
                || definition == typeof(Func<,>) && IsResolvable(serviceType.GetGenericArguments()[1]);
        }

        private object Get(Type serviceType, Registration registration)
        {
            if (registration.Reuse == Reuse.Singleton || registration.Reuse == Reuse.ScopedOrSingleton && _parent == null)
                return _shared.Singletons.GetOrAdd(registration, r => Create(serviceType, r));
            // Without an open scope, an InCurrentScope service is cached in the root container's
            // own _scoped dictionary, so it acts as one instance per root; DryIoc throws there
            // because no scope is open.
            if (registration.Reuse == Reuse.InCurrentScope || registration.Reuse == Reuse.ScopedOrSingleton)
                return _scoped.GetOrAdd(registration, r => Create(serviceType, r));
            return Create(serviceType, registration);
        }

        private object Create(Type serviceType, Registration registration)
        {
            object service;
            if (registration.Factory != null)
                service = registration.Factory(this);
            else
            {
                var implementationType = registration.ImplementationType;
                if (implementationType.IsGenericTypeDefinition)
                    implementationType = implementationType.MakeGenericType(serviceType.GetGenericArguments());
                service = Construct(implementationType);
            }
            Initialize(service);
            // A non-transient disposable is tracked by the container or scope that created it, so
            // a singleton first resolved inside a scope is disposed with that scope; DryIoc keeps
            // singletons for the root container to dispose.
            if (service is IDisposable disposable && registration.Reuse != Reuse.Transient)
                lock (_disposables) _disposables.Add(disposable);
            return service;
        }

        /// <summary>Calls the public constructor with the most parameters that can all be supplied.</summary>
        private object Construct(Type implementationType)
        {
            _resolving ??= new HashSet<Type>();
            if (!_resolving.Add(implementationType))
                throw new ContainerException($"Recursive dependency detected while resolving {implementationType}.");
            try
            {
                // DryIoc's default rules throw for a type with more than one public constructor
                // unless a constructor selection rule is set; this stub always takes the longest
                // constructor it can fill.
                var constructor = implementationType.GetConstructors()
                    .OrderByDescending(c => c.GetParameters().Length)
                    .FirstOrDefault(c => c.GetParameters().All(p => p.HasDefaultValue || p.ParameterType == _argument?.Type || IsResolvable(p.ParameterType)))
                    ?? throw new ContainerException($"Unable to resolve {implementationType}: no constructor whose arguments are all registered (unregistered: {string.Join(", ", implementationType.GetConstructors().SelectMany(c => c.GetParameters()).Where(p => !p.HasDefaultValue && !IsResolvable(p.ParameterType)).Select(p => p.ParameterType.Name).Distinct())}).");
                var arguments = constructor.GetParameters()
                    .Select(p => p.ParameterType == _argument?.Type ? _argument.Value.Value : IsResolvable(p.ParameterType) ? Resolve(p.ParameterType) : p.DefaultValue)
                    .ToArray();
                return constructor.Invoke(arguments);
            }
            finally
            {
                _resolving.Remove(implementationType);
            }
        }

        private void Initialize(object service)
        {
            List<(Type Type, Action<object, IResolverContext> Initialize)> initializers;
            lock (_shared) initializers = _shared.Initializers.Where(i => i.Type.IsInstanceOfType(service)).ToList();
            foreach (var initializer in initializers)
                initializer.Initialize(service, this);
        }

        #endregion

        public void Dispose()
        {
            lock (_disposables)
            {
                foreach (var disposable in Enumerable.Reverse(_disposables))
                    disposable.Dispose();
                _disposables.Clear();
            }
        }
    }
}
