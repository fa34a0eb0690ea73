/*
 * Shows the app version as a localized "Version" label followed by the version and build numbers,
 * styled by a LabelStyle. When the view is inflated from a layout, the style comes from the
 * ciLabelStyle attribute and is applied through the LabelStyle setter. The text is set once during
 * construction. Created with a context only, the view gets its text but no style until LabelStyle
 * is assigned.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Schemes;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.TypedArrayExtensions;
using MvvmCross.Binding;
using System;
using AndroidX.Core.Widget;
using AndroidX.AppCompat.Widget;
using FenvaRex.Mobile.Core.Schemes.Labels;
using FenvaRex.Mobile.Core.Services.Themes;
using Android.Widget;
using Microsoft.Maui.ApplicationModel;
using static Android.Icu.Text.CaseMap;
using MvvmCross.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.UILibrary
{
    [Register("fenvarex.mobile.droid.uilibrary.CiVersionTextView")]
    public class CiVersionTextView : AppCompatTextView
    {
        #region Fields

        /// <summary>
        /// Null until a style is assigned; until then the getter reports SemiBoldPrimaryV15.
        /// </summary>
        private LabelStyle? _labelStyle;

        #endregion

        #region Constructors

        public CiVersionTextView(Context context) : base(context) => Initialize();

        public CiVersionTextView(Context context, IAttributeSet attrs) : base(context, attrs) => Initialize(attrs);

        public CiVersionTextView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) => Initialize(attrs, defStyleAttr);

        /// <summary>
        /// Used when the runtime wraps an existing Java object, so no initialization runs here.
        /// </summary>
        protected CiVersionTextView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion

        #region Properties

        public virtual LabelStyle LabelStyle
        {
            get => _labelStyle ?? LabelStyle.SemiBoldPrimaryV15;
            set
            {
                _labelStyle = value;
                // Each assignment re-applies color, typeface and size from the scheme for that
                // style.
                ApplyStyle();
            }
        }

        #endregion

        #region Private methods

        private void Initialize(IAttributeSet attrs = null, int defStyleAttr = 0, int defStyleRes = 0)
        {
            if (attrs != null)
                ExtractStyleAttributes(attrs, defStyleAttr, defStyleRes);

            string version = LocalizationProviderLocator.LocalizationProvider["Version"];
            Text = $"{version} {AppInfo.VersionString}.{AppInfo.BuildString}";
        }

        private void ExtractStyleAttributes(IAttributeSet attrs, int defStyleAttr, int defStyleRes)
        {
            var typedArray = Context.Theme.ObtainStyledAttributes(attrs, _Microsoft.Android.Resource.Designer.ResourceConstant.Styleable.CiTextView, defStyleAttr, defStyleRes);

            // Assigning the property rather than the field makes the style take effect at once. A
            // missing attribute falls back to SemiBoldPrimaryV15.
            LabelStyle = typedArray.GetEnum<LabelStyle>(Resource.Styleable.CiTextView_ciLabelStyle, LabelStyle.SemiBoldPrimaryV15);

            // The typed array must be recycled after its values are read.
            typedArray.Recycle();
        }

        private void ApplyStyle()
        {
            var labelScheme = Schemes.Label[LabelStyle];
            SetTextColor(ThemeRepositoryLocator.Repository[labelScheme.TextColor].ToAndroidColor());
            Typeface = Context.GetTypeface(labelScheme.Font);
            // Autosizing is turned off so that automatic resizing does not override the fixed size
            // set next.
            TextViewCompat.SetAutoSizeTextTypeWithDefaults(this, (int)Android.Widget.TextViewAutoSizeTextType.None);
            SetTextSize(ComplexUnitType.Sp, labelScheme.FontSize);
        }

        #endregion
    }
}
