/*
 * Lets an observer be told to clean up through Clean.
 */
namespace FenvaRex.Domain.Interfaces.Observers
{
    public interface ICleanableObserver
    {
        void Clean();
    }
}
