/*
 * Observes a RecyclerView adapter and, after the base handling, reports each inserted range's
 * start position and item count to an optional delegate; other change notifications keep their
 * base behaviour.
 */
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Delegates;

namespace FenvaRex.Mobile.Droid.Listeners;

public class CiAdapterDataObserver : RecyclerView.AdapterDataObserver
{
    public OnItemRangeInsertedDelegate OnItemRangeInsertedDelegate { get; set; }
    
    public override void OnItemRangeInserted(int positionStart, int itemCount)
    {
        base.OnItemRangeInserted(positionStart, itemCount);
        OnItemRangeInsertedDelegate?.Invoke(positionStart, itemCount);
    }
}
