/*
 * Declares a single parameterless Clean operation.
 */
namespace FenvaRex.Domain.Interfaces.Observers
{
    public interface IObserversCleaner
    {
        void Clean();
    }
}
