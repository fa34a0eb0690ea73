/*
 * Typed clone; because T is covariant, an ICloneable<Derived> can serve as ICloneable<Base>.
 */
namespace FenvaRex.Domain.Interfaces
{
    public interface ICloneable<out T>
    {
        T Clone();
    }
}
