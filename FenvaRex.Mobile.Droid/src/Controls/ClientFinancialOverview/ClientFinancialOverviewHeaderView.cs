/*
 * Shows up to three label/value options from a ClientFinancialOverviewHeaderPO in a clickable
 * header and gives all three values one shared font size. The size is chosen so the longest value
 * fits the first value view's width. The constructor inflates the layout, finds the child views
 * and delays binding creation through DelayBind. Bound values go both to the value text views, as
 * HTML, and to this view's own FirstValue/SecondValue/ThirdValue properties. Those setters, window
 * attachment and changed layouts all call OnTextChanged to recompute the size. The DataContext
 * setter and attach/detach pair the PO's Subscribe and Unsubscribe calls, and a click runs
 * ExpandCommand only while attached.
 */
#nullable disable
using System;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Converters.ClientFinancialOverview;
using FenvaRex.Mobile.Core.Enums.ClientFinancialOverview;
using FenvaRex.Mobile.Core.Localization;
using FenvaRex.Mobile.Core.Localization.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.ClientFinancialOverview;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Helpers;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.Utilities;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Plugin.Visibility;

namespace FenvaRex.Mobile.Droid.Controls.ClientFinancialOverview
{
    /// <summary>
    /// Exposes the class to Android under this Java name so layouts can inflate it.
    /// </summary>
    [Register("fenvarex.mobile.droid.controls.ClientFinancialOverviewHeaderView")]
    public class ClientFinancialOverviewHeaderView : ConstraintLayout, IMvxBindingContextOwner
    {
        #region Fields

        /// <summary>
        /// Current presentation object. The DataContext setter keeps its subscription paired with
        /// this field.
        /// </summary>
        private ClientFinancialOverviewHeaderPO _dataContext;

        private CiTextView _firstOptionLabelTextView;
        private CiTextView _firstOptionValueTextView;

        private CiTextView _secondOptionLabelTextView;
        private CiTextView _secondOptionValueTextView;
        private Group _secondOptionGroup;

        private CiTextView _thirdOptionLabelTextView;
        private CiTextView _thirdOptionValueTextView;
        private Group _thirdOptionGroup;

        private View _cfoSpotlightView;
        private ImageView _expandingImageView;

        /// <summary>
        /// Last values received from the bindings; the setters compare against them to skip
        /// repeated values.
        /// </summary>
        private string _firstValue;
        private string _secondValue;
        private string _thirdValue;

        /// <summary>
        /// Reused by GetTextSizeThatFits for measuring text, so no Paint is created per recompute.
        /// </summary>
        private readonly Paint _textPaint = new Paint();
        /// <summary>
        /// Starts true and is cleared only between attach and detach, so OnTextChanged does nothing
        /// while off-window.
        /// </summary>
        private bool _isPaused = true;

        #endregion


        #region Constructors

        public ClientFinancialOverviewHeaderView(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context);
        }

        /// <summary>
        /// Runtime wrapper constructor; it skips Initialize, so no views are looked up and no
        /// bindings are made.
        /// </summary>
        protected ClientFinancialOverviewHeaderView(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        #endregion


        #region Properties

        /// <summary>
        /// Filled by a binding to the PO's ExpandCommand and executed from OnClick.
        /// </summary>
        public IMvxCommand ExpandCommand { get; set; }
        public IMvxBindingContext BindingContext { get; set; }

        /// <summary>
        /// The previous PO is unsubscribed before the new one is subscribed. Re-assigning the same
        /// instance unsubscribes and re-subscribes it, and assigning null leaves nothing
        /// subscribed.
        /// </summary>
        public ClientFinancialOverviewHeaderPO DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext?.Unsubscribe();

                _dataContext = value;

                _dataContext?.Subscribe();

                // Without a binding context the PO is still stored and subscribed, but nothing on
                // screen is bound to it.
                if (BindingContext != null)
                {
                    BindingContext.DataContext = value;
                }
            }
        }

        /// <summary>
        /// The three value properties exist only as binding targets that trigger a font recompute.
        /// An equal string returns early without a recompute.
        /// </summary>
        public string FirstValue
        {
            get => _firstValue;
            set
            {
                if (_firstValue == value) return;

                _firstValue = value;

                OnTextChanged();
            }
        }

        public string SecondValue
        {
            get => _secondValue;
            set
            {
                if (_secondValue == value) return;

                _secondValue = value;

                OnTextChanged();
            }
        }

        public string ThirdValue
        {
            get => _thirdValue;
            set
            {
                if (_thirdValue == value) return;

                _thirdValue = value;

                OnTextChanged();
            }
        }
        #endregion


        #region Protected Methods

        /// <summary>
        /// Clears the pause flag before recomputing, so the trailing OnTextChanged can act if the
        /// view is already measured.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();

            _isPaused = false;

            Click += OnClick;

            // A preview PO also has its subscription toggled with window attachment, on top of the
            // DataContext setter.
            if (DataContext is { IsPreview: true })
            {
                DataContext.Subscribe();
            }

            OnTextChanged();
        }
        
        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();

            _isPaused = true;

            // Unhooking here pairs with the hook on attach, so repeated attach cycles never add a
            // second click handler.
            Click -= OnClick;
            
            if (DataContext is { IsPreview: true })
            {
                DataContext.Unsubscribe();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Removes the bindings made in CreateBinding when disposing managed state, before
                // the base class releases the view.
                this.ClearAllBindings();
            }

            base.Dispose(disposing);
        }

        protected override void OnLayout(bool changed, int left, int top, int right, int bottom)
        {
            base.OnLayout(changed, left, top, right, bottom);

            // A change in bounds can change the measured width used for fitting, so the size is
            // recomputed only then.
            if (changed)
            {
                OnTextChanged();
            }
        }

        #endregion


        #region Private Methods

        private void Initialize(Context context)
        {
            // The callback finds the child views first. It then registers CreateBinding and the
            // icon tint with DelayBind, so they run only once the binding context has a data
            // context.
            this.LayoutAndAttachBindingContextOrDesignMode(context, Resource.Layout.ClientFinancialOverviewHeaderView, () =>
            {
                InitializeViews();

                this.DelayBind(() =>
                {
                    CreateBinding();
                    AssignOneTimeValues();
                });
            });
        }

        private void InitializeViews()
        {
            _firstOptionLabelTextView = FindViewById<CiTextView>(Resource.Id.first_option_label_text_view);
            _firstOptionValueTextView = FindViewById<CiTextView>(Resource.Id.first_option_value_text_view);

            _secondOptionLabelTextView = FindViewById<CiTextView>(Resource.Id.second_option_label_text_view);
            _secondOptionValueTextView = FindViewById<CiTextView>(Resource.Id.second_option_value_text_view);
            _secondOptionGroup = FindViewById<Group>(Resource.Id.second_option_group);

            _thirdOptionLabelTextView = FindViewById<CiTextView>(Resource.Id.third_option_label_text_view);
            _thirdOptionValueTextView = FindViewById<CiTextView>(Resource.Id.third_option_value_text_view);
            _thirdOptionGroup = FindViewById<Group>(Resource.Id.third_option_group);

            _cfoSpotlightView = FindViewById<View>(Resource.Id.cfo_spotlight_view);
            _expandingImageView = FindViewById<ImageView>(Resource.Id.expanding_image_view);
        }

        /// <summary>
        /// With several options shown, the longest non-blank value by character count is fitted,
        /// with earlier values winning ties. For example, "1,234.56", "12.00" and "" give
        /// "1,234.56" (8 characters). That text is fitted into the first value view's width minus
        /// its compound padding, starting from the scheme size.
        /// </summary>
        private void OnTextChanged()
        {
            // A width of 0 means the view is not measured yet; fitting then would give a
            // meaningless size, so the call waits for the next trigger.
            if (_isPaused || _firstOptionValueTextView.MeasuredWidth == 0 || DataContext == null)
            {
                return;
            }

            // The scheme size is scaled to pixels, e.g. a scheme size of 20 with ScaleDensity 2.0
            // gives 40 px.
            var fontSize = (int)(_firstOptionValueTextView.CurrentScheme.FontSize * DisplayMetricsCache.ScaleDensity);

            // With only the first option present, no fitting is done and the scheme size is
            // applied as is.
            if (DataContext.SecondOption == ClientFinancialOverviewOptionType.None && DataContext.ThirdOption == ClientFinancialOverviewOptionType.None)
            {
                UpdateFontSize(fontSize);
            }
            else
            {
                // Null or whitespace text counts as empty, so only real values compete for the
                // longest.
                var text = !string.IsNullOrWhiteSpace(_firstOptionValueTextView.Text)
                    ? _firstOptionValueTextView.Text
                    : string.Empty;

                if (!string.IsNullOrWhiteSpace(_secondOptionValueTextView.Text) && _secondOptionValueTextView.Text.Length > text.Length)
                {
                    text = _secondOptionValueTextView.Text;
                }

                if (!string.IsNullOrWhiteSpace(_thirdOptionValueTextView.Text) && _thirdOptionValueTextView.Text.Length > text.Length)
                {
                    text = _thirdOptionValueTextView.Text;
                }

                // All three values share the first value view's width, which assumes the three
                // columns have equal width.
                var width = _firstOptionValueTextView.MeasuredWidth - _firstOptionValueTextView.CompoundPaddingLeft - _firstOptionValueTextView.CompoundPaddingRight;

                fontSize = TextUtils.GetTextSizeThatFits(text, width, fontSize, _textPaint);

                UpdateFontSize(fontSize);
            }
        }

        /// <summary>
        /// A size of 0 is ignored. When the first view's truncated TextSize already equals the
        /// target, all three are left alone, since they are always set together.
        /// </summary>
        private void UpdateFontSize(int fontSize)
        {
            if (fontSize == 0 || (int)_firstOptionValueTextView.TextSize == fontSize) return;

            _firstOptionValueTextView.SetTextSize(ComplexUnitType.Px, fontSize);
            _secondOptionValueTextView.SetTextSize(ComplexUnitType.Px, fontSize);
            _thirdOptionValueTextView.SetTextSize(ComplexUnitType.Px, fontSize);
        }

        private void CreateBinding()
        {
            var set = this.CreateBindingSet<ClientFinancialOverviewHeaderView, ClientFinancialOverviewHeaderPO>();

            set.Bind(this).For(v => v.ExpandCommand).To(po => po.ExpandCommand);

            // First option
            set.Bind(_firstOptionLabelTextView).For(v => v.Text).To(po => po.FirstOptionText);
            // Values are pushed through a custom "HtmlText" target named by string rather than the
            // plain Text property.
            set.Bind(_firstOptionValueTextView).For("HtmlText").To(po => po.FirstValue);

            // Second option
            set.Bind(_secondOptionLabelTextView).For(v => v.Text).To(po => po.SecondOptionText);
            set.Bind(_secondOptionValueTextView).For("HtmlText").To(po => po.SecondValue);
            // Each group toggles its label and value together, depending on whether the option
            // type converts to visible.
            set.Bind(_secondOptionGroup).For(v => v.Visibility).To(po => po.SecondOption).WithConversion<ClientFinancialOverviewOptionTypeToVisibilityConverter>();

            // Third option
            set.Bind(_thirdOptionLabelTextView).For(v => v.Text).To(po => po.ThirdOptionText);
            set.Bind(_thirdOptionValueTextView).For("HtmlText").To(po => po.ThirdValue);
            set.Bind(_thirdOptionGroup).For(v => v.Visibility).To(po => po.ThirdOption).WithConversion<ClientFinancialOverviewOptionTypeToVisibilityConverter>();

            // Images
            set.Bind(_cfoSpotlightView).For(v => v.Visibility).To(po => po.IsPreview).WithConversion<MvxInvertedVisibilityValueConverter>();
            set.Bind(_expandingImageView).For(v => v.Visibility).To(po => po.IsPreview).WithConversion<MvxInvertedVisibilityValueConverter>();

            // One-way bindings to this view's own properties; they carry no text to the views and
            // exist to run OnTextChanged when a value changes.
            set.Bind(this).For(v => v.FirstValue).To(po => po.FirstValue).OneWay();
            set.Bind(this).For(v => v.SecondValue).To(po => po.SecondValue).OneWay();
            set.Bind(this).For(v => v.ThirdValue).To(po => po.ThirdValue).OneWay();

            set.Apply();
        }

        private void AssignOneTimeValues()
        {
            // Applied once, after binding, from a named color through ColorStateListHelper.
            _expandingImageView.ImageTintList = ColorStateListHelper.CreateWith("cfoExpandingIconColor");
        }

        private void OnClick(object sender, EventArgs e)
        {
            // A null command means the click is ignored.
            ExpandCommand?.Execute();
        }

        #endregion
    }
}
