/*
 * An abstract expiry picker control that inflates the expiry_options_view layout, shows a
 * segmented choice of expiry type and a read-only date entry, and opens a date-time picker when
 * that entry is tapped or gains focus. Initialize finds the subviews, blocks typing in the entry
 * and defers Bind until MvvmCross has a data context. Bind fills the title and segments, then
 * builds the binding set through the overridable ApplyBindings. Click and focus handlers are
 * attached while the view is in a window and removed on detach, when the open picker is also
 * cleaned up. A picked local time is stored back as UTC in ExpiryDateTimeUtc, which raises
 * PropertyChanged.
 */
using System;
using System.ComponentModel;
using System.Runtime.CompilerServices;
using Android.Content;
using Android.Graphics;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Domain.Interfaces.Validators;
using FenvaRex.Mobile.Core.Extensions.EnumExtensions;
using FenvaRex.Mobile.Core.Options.Interfaces;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.Core.Spotlight.Interfaces;
using FenvaRex.Mobile.Droid.Controls.Pickers;
using FenvaRex.Mobile.Droid.Converters.Base;
using FenvaRex.Mobile.Droid.Converters.PriceAlert;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Droid.UILibrary.TextInputs;
using MvvmCross.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.Controls.Pickers
{
    /// <summary>
    /// TExpiryType is limited to value types with IComparable, IConvertible and IFormattable, and
    /// it types both the data context and the enum-keyed segment dictionary built in Bind.
    /// </summary>
    [DesignTimeVisible(true)]
    public abstract class ExpiryOptionsViewBase<TExpiryType> : ConstraintLayout, IMvxBindingContextOwner, ICiViewBase, ISpotlightPOHolder, INotifyPropertyChanged where TExpiryType : struct, IComparable, IConvertible, IFormattable
    {
        #region Variables

        /// <summary>
        /// Holds the most recently opened picker; DisplayDatePicker replaces it on every opening
        /// and OnDetachedFromWindow cleans it up and sets it to null.
        /// </summary>
        private CiDateTimePicker _picker;
        private CiTextView _expiryLabel;
        private View _topSeparatorView;
        private View _bottomSeparatorView;

        #endregion

        #region Constructors

        /// <summary>
        /// Each context constructor runs Initialize, passing along whatever attributes and default
        /// style it received.
        /// </summary>
        protected ExpiryOptionsViewBase(Context context) : base(context) => Initialize();

        protected ExpiryOptionsViewBase(Context context, IAttributeSet attrs) : base(context, attrs) => Initialize(attrs);

        protected ExpiryOptionsViewBase(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr) => Initialize(attrs, defStyleAttr);

        /// <summary>
        /// This runtime-handle constructor does not call Initialize, so on this path no layout is
        /// inflated and no subviews are looked up.
        /// </summary>
        protected ExpiryOptionsViewBase(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

        #endregion

        #region Properties

        public event PropertyChangedEventHandler PropertyChanged;

        public CiSegmentedControlView ExpirySegmentedControl { get; private set; }
        public CiTextInput ExpiryDateEntry { get; private set; }
        public CiTextView FooterNoteLabel { get; private set; }

        /// <summary>
        /// Setting this forwards the value to BindingContext when one exists; if BindingContext is
        /// still null, the value is only stored here.
        /// </summary>
        public IExpirationTypeOption<TExpiryType> DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;

                if (BindingContext != null)
                {
                    BindingContext.DataContext = value;
                }
            }
        }
        private IExpirationTypeOption<TExpiryType> _dataContext;
        private Color _pickerTextColor;

        /// <summary>
        /// Read from the locator on every access, so SetColors always uses the repository the
        /// locator holds at that moment.
        /// </summary>
        public IThemeRepository ThemeRepository => ThemeRepositoryLocator.Repository;

        public ISpotlightPO SpotlightPO { get; set; }

        public IMvxBindingContext BindingContext { get; set; }

        /// <summary>
        /// Always stored in UTC: DisplayDatePicker converts it to local time for display, and
        /// PickerOnDateTimeSelected converts the chosen value back to UTC.
        /// </summary>
        public DateTime ExpiryDateTimeUtc
        {
            get => _expiryDateTimeUtc;
            set
            {
                _expiryDateTimeUtc = value;
                OnPropertyChanged();
            }
        }
        private DateTime _expiryDateTimeUtc;

        /// <summary>
        /// Defaults to true; only subclasses can change it, and it is passed to the picker each
        /// time one opens.
        /// </summary>
        public bool TimeSelectionEnabled { get; protected set; } = true;

        #endregion

        #region Methods

        /// <summary>
        /// Needs the separator views from Initialize. The picker text colour is only cached here
        /// and is read later, when DisplayDatePicker opens a picker.
        /// </summary>
        public void SetColors()
        {
            _pickerTextColor = ThemeRepository["orderExpirationPickerDialogButtonTextColor"].ToAndroidColor();

            _topSeparatorView.SetBackgroundColor(ThemeRepository["underlineColor"].ToAndroidColor());
            _bottomSeparatorView.SetBackgroundColor(ThemeRepository["underlineColor"].ToAndroidColor());
        }

        public void ApplyStyle(bool animate = false) { }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            AttachEvents();
        }

        /// <summary>
        /// Handlers are removed before the picker is cleaned up. Nulling _picker makes the next
        /// DisplayDatePicker start from a new picker.
        /// </summary>
        protected override void OnDetachedFromWindow()
        {
            DetachEvents();

            if (_picker != null)
            {
                _picker.Cleanup();
                _picker = null;
            }

            base.OnDetachedFromWindow();
        }

        protected virtual void OnPropertyChanged([CallerMemberName] string propertyName = null) => PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));

        /// <summary>
        /// Subclasses may override this to add bindings or replace these. The second WithConversion
        /// argument, ViewStates.Gone, is a converter parameter for the footer visibility, and the
        /// bottom separator is bound one way through the inverting converter.
        /// </summary>
        protected virtual void ApplyBindings(MvxFluentBindingDescriptionSet<ExpiryOptionsViewBase<TExpiryType>, IExpirationTypeOption<TExpiryType>> set)
        {
            set.Bind(ExpirySegmentedControl).For(v => v.CurrentSegment).To(po => po.ExpiryType);
            set.Bind(this).For(x => x.ExpiryDateTimeUtc).To(po => po.ExpiryDateTimeUtc);
            set.Bind(ExpiryDateEntry).For(x => x.Visibility)
                .To(po => po.ExpiryType)
                .WithConversion(new AlertExpiryToVisibilityConverter());
            set.Bind(ExpiryDateEntry).For(x => x.Error).To(po => po.Error);

            set.Bind(FooterNoteLabel).For(x => x.Visibility)
                .To(po => po.IsFooterNoteVisible)
                .WithConversion(new BoolToInvisibleConverter(), ViewStates.Gone);
            set.Bind(FooterNoteLabel).For(x => x.Text).To(po => po.FooterNote);
            
            set.Bind(_bottomSeparatorView).For(x => x.Visibility)
               .To(po => po.ExpiryType).OneWay()
               .WithConversion(new AlertExpiryToInvertVisibilityConverter());
        }

        /// <summary>
        /// Runs through DelayBind, so DataContext is expected to be set here. The title and
        /// segments are assigned once, not bound, so later changes to them are not shown.
        /// </summary>
        private void Bind()
        {
            _expiryLabel.Text = DataContext.Title;
            ExpirySegmentedControl.SegmentsSource = DataContext.Segments.CastSegmentsToEnumDictionary<TExpiryType>();

            var set = this.CreateBindingSet<ExpiryOptionsViewBase<TExpiryType>, IExpirationTypeOption<TExpiryType>>();
            ApplyBindings(set);
            set.Apply();
        }

        private void Initialize(IAttributeSet attrs = null, int defStyleAttr = 0, int defStyleRes = 0)
        {
            // Bind is deferred until the binding context gets a data context, so the segments and
            // bindings are never built against an empty context.
            this.LayoutAndAttachBindingContextOrDesignMode(Context, Resource.Layout.expiry_options_view, () => ((IMvxBindingContextOwner)this).DelayBind(Bind));
            _expiryLabel = FindViewById<CiTextView>(Resource.Id.order_expiry_desc_lbl);
            FooterNoteLabel = FindViewById<CiTextView>(Resource.Id.expiry_footer_note_lbl);
            ExpirySegmentedControl = FindViewById<CiSegmentedControlView>(Resource.Id.order_expiry_categories_cntrl);
            ExpiryDateEntry = FindViewById<CiTextInput>(Resource.Id.expiry_datetime_value_edittext);
            _topSeparatorView = FindViewById<View>(Resource.Id.topSeparatorView);
            _bottomSeparatorView = FindViewById<View>(Resource.Id.bottomSeparatorView);

            // No long press, no visible cursor and no soft keyboard, and descendants cannot take
            // focus, so the date can only be changed through the picker.
            ExpiryDateEntry.EditText.LongClickable = false;
            ExpiryDateEntry.EditText.SetCursorVisible(false);
            ExpiryDateEntry.EditText.ShowSoftInputOnFocus = false;
            ExpiryDateEntry.DescendantFocusability = DescendantFocusability.BlockDescendants;

            SetColors();
        }

        private void DateTimeEditTextOnClick(object sender, EventArgs e) => DisplayDatePicker();
        
        /// <summary>
        /// Only gaining focus opens the picker; losing focus does nothing.
        /// </summary>
        private void DateTimeEditTextOnFocusChange(object sender, View.FocusChangeEventArgs e)
        {
            if (e.HasFocus)
            {
                DisplayDatePicker();
            }
        }

        /// <summary>
        /// A click and a focus gain can both call this, and each call builds a new picker.
        /// </summary>
        private void DisplayDatePicker()
        {
            // The previous picker's handler is removed first, so only the newest picker can write
            // ExpiryDateTimeUtc.
            if (_picker != null)
            {
                _picker.DateTimeSelected -= PickerOnDateTimeSelected;
            }

            _picker = new CiDateTimePicker();
            // The stored UTC value is shown in local time, and the cached theme colour and
            // TimeSelectionEnabled are passed in.
            _picker.Initialize(ExpiryDateTimeUtc.ToLocalTime(), _pickerTextColor, TimeSelectionEnabled);
            _picker.DateTimeSelected += PickerOnDateTimeSelected;
            _picker.MaximumDate = DataContext.MaximumDate;
            _picker.DisplayDatePicker();
        }

        /// <summary>
        /// Clearing focus first lets a later tap gain focus again, which fires the focus handler
        /// and reopens the picker.
        /// </summary>
        private void PickerOnDateTimeSelected(object sender, DateTime dateTime)
        {
            ExpiryDateEntry.ClearFocus();
            ExpiryDateTimeUtc = dateTime.ToUniversalTime();
        }

        /// <summary>
        /// Called from OnAttachedToWindow, so the handlers exist only while the view is in a
        /// window; DetachEvents removes the same two handlers.
        /// </summary>
        private void AttachEvents()
        {
            ExpiryDateEntry.EditText.Click += DateTimeEditTextOnClick;
            ExpiryDateEntry.EditText.FocusChange += DateTimeEditTextOnFocusChange;
        }

        private void DetachEvents()
        {
            if (_picker != null)
            {
                _picker.DateTimeSelected -= PickerOnDateTimeSelected;
            }

            ExpiryDateEntry.EditText.Click -= DateTimeEditTextOnClick;
            ExpiryDateEntry.EditText.FocusChange -= DateTimeEditTextOnFocusChange;
        }

        #endregion
    }
}
