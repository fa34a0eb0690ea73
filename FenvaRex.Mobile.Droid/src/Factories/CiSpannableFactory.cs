using Android.Text;
using Java.Lang;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Droid.Factories;

[ManualIoCRegistration]
public class CiSpannableFactory : SpannableFactory
{
    /// <summary>
    /// Spannable input is reused as is; plain text is copied into a new spannable, and null
    /// becomes an empty spannable.
    /// </summary>
    public override ISpannable NewSpannable(ICharSequence? source)
        => source is ISpannable sp ? sp : source is null ? new SpannableString(string.Empty) : new SpannableString(source);
}
