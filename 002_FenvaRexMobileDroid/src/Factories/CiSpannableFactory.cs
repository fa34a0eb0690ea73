using Android.Text;
using Java.Lang;
using SOLRIRO.FenvaRex.Common;

namespace FenvaRex.Mobile.Droid.Factories;

[ManualIoCRegistration]
public class CiSpannableFactory : SpannableFactory
{
    /// <summary>
    /// Spannable input is reused as is; any other input, including null or plain text, becomes an
    /// empty spannable, dropping its text.
    /// </summary>
    public override ISpannable NewSpannable(ICharSequence? source)
        => source is ISpannable sp ? sp : new SpannableString(string.Empty);
}
