using System.Runtime.CompilerServices;

namespace FenvaRex.Mobile.Core.Factories.BuilderFactories.Interfaces
{
    /// <summary>
    /// Typed builder factory abstraction for building instances of given <typeparamref name="T"/> type.
    /// </summary>
    public interface IBuilderFactory<T>
    {
        /// <summary>
        /// Builds instance of given <typeparamref name="T"/> type. Concrete builder type is already determined by <typeparamref name="T"/> type argument.
        /// </summary>
        /// <returns>Instance which concrete type is subtype of <typeparamref name="T"/>. Concrete type is defined by <typeparamref name="T"/> type argument.</returns>
        [MethodImpl(MethodImplOptions.NoInlining)]
        T Create();
    }
}
