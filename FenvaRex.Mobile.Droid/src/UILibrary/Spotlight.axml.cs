/*
 * A ConstraintLayout that inflates SpotlightViewLayout and exposes an MvvmCross binding context
 * for its contents to bind against. SpotlightContainer hosts it, rebinds it to each new target and
 * drives its alpha.
 */
using Android.Content;
using Android.Graphics.Drawables.Shapes;
using Android.OS;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Constants.UILibrary.Styles.Sizes;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.ViewModelBinding.ViewBinders;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Binding.Bindings;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using System;

namespace FenvaRex.Mobile.Droid.UILibrary
{
    [Register("fenvarex.mobile.droid.uilibrary.Spotlight")]
    public class Spotlight : ConstraintLayout, IMvxBindingContextOwner
    {
        #region Constructors

        public Spotlight(Context context) : base(context) => Initialize(context);

        public Spotlight(Context context, IAttributeSet attrs) : base(context, attrs) => Initialize(context, attrs);

        public Spotlight(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
            => Initialize(context, attrs, defStyleAttr);

        /// <summary>
        /// Used when the runtime wraps an existing Java object; no layout is inflated here.
        /// </summary>
        protected Spotlight(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion

        #region Properties

        /// <summary>
        /// SpotlightContainer writes this context's DataContext each time its target changes, so it
        /// must be non-null by then.
        /// </summary>
        public IMvxBindingContext BindingContext { get; set; }

        #endregion

        #region Initialization

        private void Initialize(Context context, IAttributeSet attrs = null, int defStyleAttr = 0, int defStyleRes = 0)
        {
            // All three public constructors funnel into this single call, which inflates the
            // layout.
            this.LayoutAndAttachBindingContextOrDesignMode(context, Resource.Layout.SpotlightViewLayout);
        }

        #endregion
    }
}
