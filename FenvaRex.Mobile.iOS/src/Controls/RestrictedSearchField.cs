/*
 * A search field whose HasText is true only when the text is non-empty and passes
 * Plausability.Match with an optional custom validator.
 */
using FenvaRex.Mobile.iOS.Extensions;
using Foundation;
using System;
using System.ComponentModel;
using UIKit;

namespace FenvaRex.Mobile.iOS.Controls
{
    [Register("RestrictedSearchField")]
    [DesignTimeVisible(true)]
    public class RestrictedSearchField : FloatingLabelTextField
    {
        private Func<string, bool> _customValidateAction;

        [Preserve]
        protected internal RestrictedSearchField(IntPtr handle) : base(handle)
        {
        }

        public Func<string, bool> CustomValidateAction
        {
            set => _customValidateAction = value;
        }

        public override bool HasText
        {
            // Both checks must pass, so non-empty text that the validator rejects counts as no
            // text.
            get => Plausability.IsNotEmpty(Text) && Plausability.Match(base.Text, _customValidateAction);
        }
    }
}
