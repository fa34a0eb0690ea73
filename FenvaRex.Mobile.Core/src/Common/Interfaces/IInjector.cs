/*
 * Contravariant contract for handing a service instance to an implementer; T must be a reference
 * type.
 */
namespace FenvaRex.Mobile.Core.Common.Interfaces
{
    public interface IInjector<in T> where T : class
    {
        void Inject(T service);
    }
}
