/*
 * Exposes the number of real items behind a looping recycler adapter.
 */
namespace FenvaRex.Mobile.Droid.Adapters.Base
{
    public interface ILoopingRecyclerAdapterBase
    {
        int RealCount { get; }
    }
}
