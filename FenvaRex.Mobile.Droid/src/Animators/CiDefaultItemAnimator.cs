/*
 * Extends the default item animator so that callers are told when the last added or removed row
 * has finished animating. The add and remove hooks record the finishing holder's hash code. The
 * shared finish hook then compares against it and raises the matching callback.
 */
using AndroidX.RecyclerView.Widget;
using FenvaRex.Mobile.Droid.Delegates;

namespace FenvaRex.Mobile.Droid.Animators
{
    public class CiDefaultItemAnimator : DefaultItemAnimator
    {
        public OnRemoveAnimationFinished? OnRemoveAnimationFinished { get; set; }
        public OnAddAnimationFinished? OnAddAnimationFinished { get; set; }

        /// <summary>
        /// Zero stands for "nothing pending"; only the most recent add and the most recent removal
        /// are remembered, and each new one overwrites the old.
        /// </summary>
        private int _removedViewHolderHashcode;
        private int _addedViewHolderHashcode;

        public override void OnAddFinished(RecyclerView.ViewHolder item)
        {
            base.OnAddFinished(item);
            _addedViewHolderHashcode = item.GetHashCode();
        }

        public override void OnRemoveFinished(RecyclerView.ViewHolder item)
        {
            base.OnRemoveFinished(item);
            _removedViewHolderHashcode = item.GetHashCode();
        }

        public override void OnAnimationFinished(RecyclerView.ViewHolder viewHolder)
        {
            base.OnAnimationFinished(viewHolder);

            // Removal is checked first. Because of the else, at most one callback fires per
            // finished animation. The recorded hash is cleared so a later animation of the same
            // holder does not fire again.
            if (_removedViewHolderHashcode == viewHolder.GetHashCode())
            {
                _removedViewHolderHashcode = 0;
                OnRemoveAnimationFinished?.Invoke(viewHolder);
            }
            else if (_addedViewHolderHashcode == viewHolder.GetHashCode())
            {
                _addedViewHolderHashcode = 0;
                OnAddAnimationFinished?.Invoke(viewHolder);
            }
        }
    }
}
