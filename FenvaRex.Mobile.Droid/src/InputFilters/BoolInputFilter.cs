/*
 * Input filter that rejects every edit while the supplied predicate returns true. It lets edits
 * through otherwise, including when no predicate was given.
 */
using System;
using Android.Text;
using Java.Lang;
using Object = Java.Lang.Object;

namespace FenvaRex.Mobile.Droid.InputFilters
{
    public class BoolInputFilter : Object, IInputFilter
    {
        private readonly Func<bool> _shouldFilterOut;

        public BoolInputFilter(Func<bool> shouldFilterOut)
        {
            _shouldFilterOut = shouldFilterOut;
        }

        public ICharSequence FilterFormatted(ICharSequence source, int start, int end, ISpanned dest, int dstart, int dend)
        {
            if (_shouldFilterOut?.Invoke() != true)
            {
                return null;
            }

            // Returning the replaced range of dest keeps the existing text, which cancels the
            // insertion or deletion.
            return dest.SubSequenceFormatted(dstart, dend);
        }
    }
}
