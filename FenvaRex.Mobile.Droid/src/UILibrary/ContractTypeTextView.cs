/*
 * A text view that shows a contract type as a colored badge and hides itself for NotSet and Live.
 * Setting the ContractType property is the only path to restyling: the setter stores the value and
 * calls Style, which sets visibility, text, text color and, for a gradient background, the border
 * color. The constructors do not call Style, so the view keeps its inflated look until the
 * property is first set.
 */
using Android.Content;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using System;
using SOLRIRO.Shared.Abstractions.Enums;

namespace FenvaRex.Mobile.Droid.UILibrary
{
    [Register("fenvarex.mobile.droid.uilibrary.ContractTypeTextView")]
    public class ContractTypeTextView : CiTextView
    { 
        private ContractType _contractType;

        public ContractTypeTextView(Context context) : base(context)
        {
        }

        public ContractTypeTextView(Context context, IAttributeSet? attrs) : base(context, attrs)
        {
        }

        public ContractTypeTextView(Context context, IAttributeSet? attrs, int defStyleAttr)
            : base(context, attrs, defStyleAttr)
        {
        }

        protected ContractTypeTextView(IntPtr javaReference, JniHandleOwnership transfer)
            : base(javaReference, transfer)
        {
        }

        public ContractType ContractType
        {
            get => _contractType;
            set
            {
                _contractType = value;
                // This runs even when the value is unchanged, so assigning the same type again
                // reapplies theme colors and localized text.
                Style(_contractType);
            }
        }

        private void Style(ContractType contractType)
        {
            Visibility = contractType switch
            {
                ContractType.NotSet or ContractType.Live => ViewStates.Gone,
                _ => ViewStates.Visible,
            };

            // Text is set even for hidden types. For example, Test becomes "TEST", and only Demo
            // takes its label from the localization provider under the key "Demo".
            Text = contractType switch
            {
                ContractType.Demo => LocalizationProviderLocator.LocalizationProvider["Demo"],
                _ => contractType.ToString().ToUpper(),
            };

            var colorKey = contractType switch
            {
                ContractType.Demo => "demoContractTypeColor",
                ContractType.Test => "testContractTypeColor",
                _ => string.Empty
            };

            // Any type other than Demo and Test has no color key, so it gets a transparent text
            // and border color.
            var color = string.IsNullOrEmpty(colorKey)
                ? Color.Transparent
                : ThemeRepositoryLocator.Repository[colorKey].ToAndroidColor();

            SetTextColor(color);

            if (Background is GradientDrawable gradientDrawable)
            {
                // The 2-pixel stroke uses the text color; backgrounds of any other drawable type
                // keep their existing border.
                gradientDrawable.SetStroke(2, color);
            }
        }
    }
}
