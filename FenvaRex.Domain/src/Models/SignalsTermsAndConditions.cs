/*
 * Mutable holder for a terms-and-conditions block made of a title, a subheading and body text. It
 * is created empty by the parameterless constructor and then filled through the setters, so any
 * property not yet assigned reads as null.
 */
using System.Runtime.CompilerServices;

namespace FenvaRex.Domain.Models
{
    public class SignalsTermsAndConditions
    {
        private string _title;
        private string _subheading;
        private string _text;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public SignalsTermsAndConditions()
        {
        }

        #region Properties

        public string Title
        {
            get => this._title;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._title = value;
            }
        }

        public string Subheading
        {
            get => this._subheading;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._subheading = value;
            }
        }

        public string Text
        {
            get => this._text;
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                this._text = value;
            }
        }

        #endregion
    }
}
