/*
 * Wraps a delegate supplied by a subclass: each Create call invokes it and returns its result, so
 * whether the objects are new depends on the delegate.
 */
namespace FenvaRex.Mobile.Core.Factories.BuilderFactories.Abstractions
{
    using System;
    using System.Runtime.CompilerServices;

    public abstract class BuilderFactory<T> : Interfaces.IBuilderFactory<T>
    {
        private readonly Func<T> _factory;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected BuilderFactory(Func<T> factory)
        {
            _factory = factory;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T Create() => _factory();
    }
}
