// Stand-in for DryIoc's container contracts, reuse kinds and registration options.
namespace DryIoc
{
    /// <summary>
    /// Has no members here, unlike DryIoc's IReuse, which carries the lifespan and the logic for
    /// applying the reuse.
    /// </summary>
    public interface IReuse
    {
    }

    public static class Reuse
    {
        private sealed class Kind : IReuse
        {
            private readonly string _name;
            public Kind(string name) => _name = name;
            public override string ToString() => _name;
        }

        public static readonly IReuse Transient = new Kind(nameof(Transient));
        public static readonly IReuse Singleton = new Kind(nameof(Singleton));
        /// <summary>One instance per open scope; with no scope open, the container itself is the scope.</summary>
        public static readonly IReuse InCurrentScope = new Kind(nameof(InCurrentScope));
        public static readonly IReuse ScopedOrSingleton = new Kind(nameof(ScopedOrSingleton));
    }

    public enum IfAlreadyRegistered
    {
        AppendNotKeyed,
        Throw,
        Keep,
        Replace,
        AppendNewImplementation
    }

    public enum IfUnresolved
    {
        Throw,
        ReturnDefault,
        ReturnDefaultIfNotRegistered
    }

    public interface IResolver
    {
        object Resolve(Type serviceType, IfUnresolved ifUnresolved = IfUnresolved.Throw);
        IEnumerable<object> ResolveMany(Type serviceType);
    }

    public interface IResolverContext : IResolver, IDisposable
    {
        IResolverContext OpenScope();
    }

    public interface IRegistrator
    {
        void Register(Type serviceType, Type implementationType, IReuse reuse = null, IfAlreadyRegistered ifAlreadyRegistered = IfAlreadyRegistered.AppendNotKeyed);
        void RegisterDelegate(Type serviceType, Func<IResolverContext, object> factory, IReuse reuse = null, IfAlreadyRegistered ifAlreadyRegistered = IfAlreadyRegistered.AppendNotKeyed);
        void RegisterInitializer(Type serviceType, Action<object, IResolverContext> initialize);
        bool IsRegistered(Type serviceType);
    }

    public interface IContainer : IRegistrator, IResolverContext
    {
        object New(Type concreteType);
    }

    public class ContainerException : InvalidOperationException
    {
        public ContainerException(string message, Exception inner = null) : base(message, inner) { }
    }
}

namespace DryIoc.Messages
{
    /// <summary>Empty reply of a message handler.</summary>
    public struct EmptyResponse
    {
    }
}
