/*
 * A ConstraintLayout accordion that inflates its layout, finds the title, subtitle, two dividers,
 * a switch and an expandable container, and styles them from the accordion scheme and theme
 * colors. The container's height is TargetHeight while the switch is on and 0 otherwise.
 * TargetHeight is measured from the container's content once its parent has been laid out. On
 * attach it subscribes to the switch's PropertyChanged, applies styling and syncs the container
 * height. Each later IsOn change recolors the title and resizes the container. A view set as
 * EmbeddedView goes inside the container, and EmbeddedDataContext is passed to that view's binding
 * context.
 */
using System;
using System.ComponentModel;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Schemes;
using FenvaRex.Mobile.Core.Schemes.Accordion;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using FenvaRex.Mobile.Droid.Extensions.TypedArrayExtensions;
using MvvmCross.Platforms.Android.Binding.Views;
using MvvmCross.Binding.BindingContext;

namespace FenvaRex.Mobile.Droid.UILibrary.Accordion
{
    /// <summary>
    /// The Register name is the Java class name under which Android and layout XML see this type.
    /// </summary>
    [Register("fenvarex.mobile.droid.uilibrary.CiAccordion")]
    public class CiAccordion : ConstraintLayout, ICiViewBase, ISpotlightPOHolder, IMvxBindingContextOwner, INotifyPropertyChanged
    {
        public event PropertyChangedEventHandler PropertyChanged;

        public IMvxBindingContext BindingContext { get; set; }
        public CiSwitch SwitchView { get; private set; }
        public IThemeRepository ThemeRepository => ThemeRepositoryLocator.Repository;
        /// <summary>
        /// Each assignment adds the view as a child of ViewToExpand, with full width and
        /// wrap-content height, so the content decides how tall the expanded area is.
        /// </summary>
        public View EmbeddedView
        {
            get => _embeddedView;
            set
            {
                _embeddedView = value;
                _embeddedView.LayoutParameters = new FrameLayout.LayoutParams(ViewGroup.LayoutParams.MatchParent, ViewGroup.LayoutParams.WrapContent);
                ViewToExpand.AddView(_embeddedView);
            }
        }
        /// <summary>
        /// The value reaches the embedded view only if that view is an IMvxBindingContextOwner when
        /// this is set, so set EmbeddedView first.
        /// </summary>
        public object EmbeddedDataContext
        {
            get => _embeddedDataContext;
            set
            {
                _embeddedDataContext = value;
                if (_embeddedView is IMvxBindingContextOwner bindingContextOwner)
                {
                    bindingContextOwner.BindingContext.DataContext = value;
                }
            }
        }
        /// <summary>
        /// Writes through to BindingContext, so BindingContext must already be set when this is
        /// assigned.
        /// </summary>
        public object DataContext
        {
            get => _dataContext;
            set
            {
                _dataContext = value;
                BindingContext.DataContext = value;
            }
        }
        public string Title
        {
            get => _title;
            set
            {
                _title = value;
                _titleTextView.Text = value;
            }
        }
        /// <summary>
        /// A null or empty subtitle sets the label to Gone, so it takes no space in the layout.
        /// </summary>
        public string Subtitle
        {
            get => _subtitle;
            set
            {
                _subtitle = value;
                _subtitleTextView.Text = value;
                _subtitleTextView.Visibility = string.IsNullOrEmpty(value) ? ViewStates.Gone : ViewStates.Visible;
            }
        }
        public bool TopDividerVisible
        {
            get => _topDividerVisible;
            set
            {
                _topDividerVisible = value;
                _topDivider.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
            }
        }
        public bool BottomDividerVisible
        {
            get => _bottomDividerVisible;
            set
            {
                _bottomDividerVisible = value;
                _bottomDivider.Visibility = value ? ViewStates.Visible : ViewStates.Gone;
            }
        }
        /// <summary>
        /// Creates a SpotlightPO on first read when none has been assigned.
        /// </summary>
        public ISpotlightPO SpotlightPO
        {
            get => _spotlightPO ??= new SpotlightPO();
            set => _spotlightPO = value;
        }

        /// <summary>
        /// int.MinValue is a sentinel that makes Initialize inflate view_accordion. Because
        /// Initialize runs from the base constructor, an override must not depend on the subclass's
        /// own fields.
        /// </summary>
        public virtual int LayoutId => int.MinValue;
        /// <summary>
        /// The natural content height of ViewToExpand, used as its height when expanded.
        /// </summary>
        protected int TargetHeight { get; set; }
        protected ViewGroup ViewToExpand
        {
            get => _viewToExpand;
            set
            {
                _viewToExpand = value;
                if (value == null)
                {
                    return;
                }

                // Calculates height of viewToExpand based on content, once the parent has been laid out
                value.Post(() =>
                {
                    int widthSpec = MeasureSpec.MakeMeasureSpec(((View)value.Parent).Width, MeasureSpecMode.Exactly);
                    int heightSpec = MeasureSpec.MakeMeasureSpec(0, MeasureSpecMode.Unspecified);
                    value.Measure(widthSpec, heightSpec);
                    TargetHeight = value.MeasuredHeight;
                    SetViewAccordingToSwitchState();
                });
            }
        }

        private AccordionScheme CurrentScheme => Schemes.Accordion;
        private string _title;
        private string _subtitle;
        private object _embeddedDataContext;
        private object _dataContext;
        private TextView _titleTextView;
        private TextView _subtitleTextView;
        private View _topDivider;
        private View _bottomDivider;
        private bool _topDividerVisible;
        private bool _bottomDividerVisible;
        private View _embeddedView;
        private ISpotlightPO _spotlightPO;
        private ViewGroup _viewToExpand;

        public CiAccordion(Context context) : base(context)
        {
            Initialize(context);
        }
        public CiAccordion(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context, attrs);
        }
        public CiAccordion(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(context, attrs, defStyleAttr);
        }
        protected CiAccordion(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Sets divider heights, title and subtitle fonts in dips, then all colors.
        /// </summary>
        public void ApplyStyle(bool animate = false)
        {
            SetHeight();
            _titleTextView.SetTextStyle(CurrentScheme.TitleFont, CurrentScheme.TitleFontSize, Context, ComplexUnitType.Dip);
            _subtitleTextView.SetTextStyle(CurrentScheme.SubtitleFont, CurrentScheme.SubtitleFontSize, Context, ComplexUnitType.Dip, true);
            SetColors();
        }
        public void SetColors()
        {
            _topDivider.SetBackgroundColor(ThemeRepository[CurrentScheme.DividerColorKey].ToAndroidColor());
            _bottomDivider.SetBackgroundColor(ThemeRepository[CurrentScheme.DividerColorKey].ToAndroidColor());
            SetTitleColorForState();
            _subtitleTextView.SetTextColor(ThemeRepository[CurrentScheme.SubtitleColorKey].ToAndroidColor());
        }

        /// <summary>
        /// Order matters: events are hooked, then styles are applied, then the container is sized,
        /// so the first frame already matches the switch state.
        /// </summary>
        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            AttachEvents();
            ApplyStyle();

            SetViewAccordingToSwitchState();
        }
        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            DetachEvents();
        }
        /// <summary>
        /// Only IsOn equal to true expands. If the container has no layout params yet, its height
        /// is left alone but a layout is still requested.
        /// </summary>
        protected virtual void SetViewAccordingToSwitchState(bool animate = false)
        {
            if (ViewToExpand.LayoutParameters != null)
            {
                ViewToExpand.LayoutParameters.Height = SwitchView.IsOn == true ? TargetHeight : 0;
            }
            ViewToExpand.RequestLayout();
        }
        protected virtual void OnPropertyChanged([System.Runtime.CompilerServices.CallerMemberName] string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        /// <summary>
        /// Divider visibility comes from XML attributes and defaults to true. Views built from code
        /// without attrs skip this block. The TypedArray is recycled once it has been read.
        /// </summary>
        private void Initialize(Context context, IAttributeSet attrs = null, int defStyleAttr = 0, int defStyleRes = 0)
        {
            int layoutId = LayoutId == int.MinValue ? Resource.Layout.view_accordion : LayoutId;

            this.LayoutAndAttachBindingContextOrDesignMode(context, layoutId);
            FindAndSetupViews();
            if (attrs != null)
            {
                var a = Context.Theme.ObtainStyledAttributes(attrs, Resource.Styleable.CiAccordion, defStyleAttr, defStyleRes);
                TopDividerVisible = a.GetBoolean(Resource.Styleable.CiAccordion_topDividerIsVisible, true);
                BottomDividerVisible = a.GetBoolean(Resource.Styleable.CiAccordion_bottomDividerIsVisible, true);
                a.Recycle();
            }
        }
        /// <summary>
        /// The chosen layout must contain every one of these IDs. Assigning ViewToExpand here
        /// starts the posted height measurement.
        /// </summary>
        private void FindAndSetupViews()
        {
            _titleTextView = FindViewById<TextView>(Resource.Id.accordion_title_label);
            _subtitleTextView = FindViewById<TextView>(Resource.Id.accordion_subtitle_label);
            _topDivider = FindViewById(Resource.Id.top_divider_view);
            _bottomDivider = FindViewById(Resource.Id.bottom_divider);
            SwitchView = FindViewById<CiSwitch>(Resource.Id.switch_view);
            ViewToExpand = FindViewById<ConstraintLayout>(Resource.Id.view_to_expand);
        }

        /// <summary>
        /// BorderHeight is in dp and is converted to pixels for both dividers.
        /// </summary>
        private void SetHeight()
        {
            _topDivider.LayoutParameters.Height = CurrentScheme.BorderHeight.DpToPixels();
            _bottomDivider.LayoutParameters.Height = CurrentScheme.BorderHeight.DpToPixels();
            RequestLayout();
        }
        /// <summary>
        /// The title uses the active color when the switch is on and the inactive color otherwise.
        /// </summary>
        private void SetTitleColorForState()
        {
            _titleTextView.SetTextColor(ThemeRepository[SwitchView.IsOn == true ? CurrentScheme.ActiveTitleColorKey : CurrentScheme.InactiveTitleColorKey].ToAndroidColor());
        }

        private void AttachEvents()
        {
            // Removing before adding keeps repeated attaches from subscribing the handler twice.
            SwitchView.PropertyChanged -= OnSwitchPropertyChanged;
            SwitchView.PropertyChanged += OnSwitchPropertyChanged;
        }
        private void DetachEvents()
        {
            SwitchView.PropertyChanged -= OnSwitchPropertyChanged;
        }
        /// <summary>
        /// Only IsOn changes are handled; any other switch property change is ignored.
        /// </summary>
        private void OnSwitchPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName.Equals(nameof(SwitchView.IsOn)))
            {
                SetTitleColorForState();
                SetViewAccordingToSwitchState(true);
            }
        }
    }
}
