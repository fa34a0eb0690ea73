/*
 * Turns a formatted decimal into formatted text in the default label style, marked with how the
 * value moved.
 */
using System.Runtime.CompilerServices;
using FenvaRex.Domain.Models.Interfaces;
using FenvaRex.Mobile.Core.Factories.Other.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Interfaces;
using SOLRIRO.FenvaRex.Common;
using FenvaRex.Domain.Enums;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Extensions;
using FenvaRex.Mobile.Core.Models.FormattedText;

namespace FenvaRex.Mobile.Core.Factories.Other
{
    /// <summary>
    /// Has no dependencies and builds formatted text only from its arguments.
    /// </summary>
    public class FormattedTextFactory : IFormattedTextFactory
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public FormattedTextFactory()
        {
        }

        /// <summary>
        /// The superscript form is tried first. When it gives null, the plain formatted value is
        /// wrapped instead, and value?.FormattedValue passes null text on when value itself is
        /// null.
        /// </summary>
        public FormattedText GetFormattedText(IFormattedDecimal value, ValueMoved valueMoved) =>
            value.GetFormattedTextWithSuperscript(LabelStyle.Default, state: valueMoved)
            ?? new FormattedText(StyledTextFactory.Create(value?.FormattedValue, LabelStyle.Default, valueMoved));
    }
}
