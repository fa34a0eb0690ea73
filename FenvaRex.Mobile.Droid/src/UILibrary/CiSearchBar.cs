/*
 * A compound search bar view that, at construction, inflates one of two layouts chosen by a state
 * read from XML attributes. The inactive layout is a rounded container holding a search icon and
 * placeholder text; the active layout is an editable query field with back, clear and filters
 * icons and a separator. Colors, fonts, paddings and constraints come from the default search bar
 * scheme, indexed by that state, and ApplyStyle reapplies all of them on attach and whenever a
 * placeholder or the filtering flag changes. Text and click handlers are hooked on attach and
 * unhooked on detach. State is only assigned during initialization, so the child views of the
 * other layout stay null, and much of the code branches or null-checks on that.
 */
using System;
using System.Collections.Generic;
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Schemes;
using FenvaRex.Mobile.Core.Schemes.SearchBar;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.StringExtensions;
using FenvaRex.Mobile.Droid.Extensions.TypedArrayExtensions;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Mobile.Droid.UILibrary
{
    /// <summary>
    /// Registers the Java class name so Android layouts and the runtime can refer to this view by
    /// that name.
    /// </summary>
    [Android.Runtime.Register ("fenvarex.mobile.droid.uilibrary.CiSearchBar")]
    public class CiSearchBar : AndroidX.ConstraintLayout.Widget.ConstraintLayout, ICiViewBase, ISpotlightPOHolder, IMvxBindingContextOwner
    {
        /// <summary>
        /// These three views are looked up only from the inactive layout and remain null when the
        /// bar is built active.
        /// </summary>
        private ConstraintLayout _containerLayout;
        private ImageView _searchImageView;
        private TextView _searchTextView;
        /// <summary>
        /// These five views are looked up only from the active layout and remain null when the bar
        /// is built inactive.
        /// </summary>
        private ImageView _backImageView;
        private ImageView _clearImageView;
        private ImageView _filtersImageView;
        private View _separatorView;
        /// <summary>
        /// Shown as the text of _searchTextView, while _activePlaceholder is shown as the hint of
        /// SearchEditText.
        /// </summary>
        private string _inactivePlaceholder;
        private string _activePlaceholder;
        private bool _isFilteringEnabled;
        private ISpotlightPO _spotlightPO;

        public CiSearchBar(Context context) : base(context)
        {
            Initialize(context);
        }

        public CiSearchBar(Context context, IAttributeSet attrs) : base(context, attrs)
        {
            Initialize(context, attrs);
        }

        public CiSearchBar(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
        {
            Initialize(context, attrs, defStyleAttr);
        }

        /// <summary>
        /// This constructor does not call Initialize, so no layout is inflated and no child views
        /// are looked up on this path.
        /// </summary>
        protected CiSearchBar(IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        /// <summary>
        /// Assigned only by LoadViewsFromActiveView, so it is null for an inactive bar.
        /// </summary>
        public EditText SearchEditText { get; private set; }

        public IMvxBindingContext BindingContext { get; set; }

        public IMvxAsyncCommand BackCommand { get; set; }

        public IMvxAsyncCommand FiltersCommand { get; set; }

        public string InactivePlaceholder
        {
            get => _inactivePlaceholder;
            set
            {
                // An unchanged value returns early and skips the full restyle below.
                if (_inactivePlaceholder == value)
                {
                    return;
                }

                _inactivePlaceholder = value;
                // The value is stored even when the inactive text view is absent, so it is still
                // available through the getter.
                if (_searchTextView != null)
                {
                    _searchTextView.Text = value;
                }
                ApplyStyle();
            }
        }

        public string ActivePlaceholder
        {
            get => _activePlaceholder;
            set
            {
                if (_activePlaceholder == value)
                {
                    return;
                }

                _activePlaceholder = value;
                // Null for an inactive bar, in which case only the stored value changes.
                if (SearchEditText != null)
                {
                    SearchEditText.Hint = value;
                }
                ApplyStyle();
            }
        }

        /// <summary>
        /// Drives visibility in SetVisibility: the filters icon follows this flag alone, and the
        /// separator also needs non-empty query text.
        /// </summary>
        public bool IsFilteringEnabled
        {
            get => _isFilteringEnabled;
            set
            {
                if (_isFilteringEnabled == value)
                {
                    return;
                }

                _isFilteringEnabled = value;
                ApplyStyle();
            }
        }

        public ISpotlightPO SpotlightPO
        {
            // A SpotlightPO is created lazily on the first read; assigning null makes the next
            // read create a fresh one.
            get => _spotlightPO ?? (_spotlightPO = new SpotlightPO());
            set => _spotlightPO = value;
        }

        /// <summary>
        /// The Default style is the only one used; per-state values inside it are looked up with
        /// State.
        /// </summary>
        private SearchBarScheme CurrentScheme => Schemes.SearchBar[SearchBarStyle.Default];

        private Dictionary<SearchBarState, SearchBarColorScheme> CurrentColorScheme => CurrentScheme.SearchBarColorScheme;

        /// <summary>
        /// Holds the enum's zero value unless the XML attribute read in Initialize overrides it.
        /// </summary>
        private SearchBarState State { get; set; }
        
        public void ApplyStyle(bool animate = false)
        {
            // Each step reads State and CurrentScheme, and SetVisibility also reads the current
            // query text and IsFilteringEnabled.
            SetColors();
            SetTextStyle();
            SetVisibility();
            SetSizes();
            SetConstraints();
        }

        public void SetColors()
        {
            // Every lookup indexes the color scheme by State, so the scheme must contain an entry
            // for each state in use or the Dictionary indexer throws KeyNotFoundException.
            Color backgroundColor = CurrentColorScheme[State].BackgroundColorKey.ConvertKeyToColor();
            int placeholderColor = CurrentColorScheme[State].PlaceholderColorKey.ConvertKeyToArgbColor();
            Color searchIconColor = CurrentColorScheme[State].SearchIconColorKey.ConvertKeyToColor();

            // Returning here keeps the active-only views, which are null in this layout, from
            // being touched.
            if (State == SearchBarState.Inactive)
            {
                SetColorsForInactiveViews(backgroundColor, searchIconColor, placeholderColor);
                return;
            }
            
           SetColorsForActiveViews(backgroundColor, searchIconColor, placeholderColor);
        }

        protected override void OnAttachedToWindow()
        {
            base.OnAttachedToWindow();
            // Events are hooked before styling, and ApplyStyle then sets icon visibility from
            // whatever text is already present.
            AttachEvents();
            ApplyStyle();
        }

        protected override void OnDetachedFromWindow()
        {
            base.OnDetachedFromWindow();
            // Unhooking here, paired with the remove-then-add in AttachEvents, means a detach
            // followed by a reattach leaves exactly one subscription per handler.
            DetachEvents();
        }

        private void SetColorsForInactiveViews(Color backgroundColor, Color searchIconColor, int placeholderColor)
        {
            // Inactive colors go on the inner container with a state-specific corner radius
            // converted from dp to pixels; active colors go on the bar itself without rounding.
            _containerLayout.SetBackgroundColorWithCornerRadius(backgroundColor.ToArgb(),
                UnitsExtensions.DpToPixels(CurrentScheme.CornerRadius[State]));
            _searchImageView.SetImageWithColor(Context, CurrentScheme.SearchIcon, searchIconColor);
            _searchTextView.SetTextColor(new Color(placeholderColor));
        }

        private void SetColorsForActiveViews(Color backgroundColor, Color searchIconColor, int placeholderColor)
        {
            Color queryColor = CurrentColorScheme[State].QueryColorKey.ConvertKeyToColor();
            Color separatorColor = CurrentColorScheme[State].SeparatorColorKey.ConvertKeyToColor();
            Color actionIconsColor = CurrentColorScheme[State].ActionIconsColorKey.ConvertKeyToColor();
            Color actionIconsPressedColor = CurrentColorScheme[State].ActionIconsPressedColorKey.ConvertKeyToColor();

            this.SetBackgroundColor(backgroundColor);
            SearchEditText.SetHintTextColor(new Color(placeholderColor));
            SearchEditText.SetTextColor(new Color(queryColor));
            _separatorView.SetBackgroundColor(separatorColor);

            // The keys follow Android's state-set convention, where a negated attribute means the
            // state is absent: icons use actionIconsColor normally and actionIconsPressedColor
            // while pressed.
            Dictionary<int, Color> statefulColor = new Dictionary<int, Color>
            {
                {-global::Android.Resource.Attribute.StatePressed, actionIconsColor},
                {global::Android.Resource.Attribute.StatePressed, actionIconsPressedColor}
            };

            _backImageView.SetImageWithColorsForStates(Context, CurrentScheme.BackIcon, statefulColor);
            _clearImageView.SetImageWithColorsForStates(Context, CurrentScheme.ClearIcon, statefulColor);
            _filtersImageView.SetImageWithColorsForStates(Context, CurrentScheme.FiltersIcon, statefulColor);
        }

        private void SetTextStyle()
        {
            // When FontSize equals int.MinValue or Font is null or empty, neither typeface nor
            // size is changed, and the layout's own text style stays in effect.
            if (CurrentScheme.FontSize == int.MinValue || CurrentScheme.Font.IsNullOrEmpty())
            {
                return;
            }

            // Only the text view that exists in the current layout is styled.
            TextView viewToBeStyled = State == SearchBarState.Inactive ? _searchTextView : SearchEditText;
            SetTextStyleForView(viewToBeStyled);
        }

        private void SetTextStyleForView(TextView view)
        {
            view.Typeface = Context.GetTypeface(CurrentScheme.Font);
            // Sp units let the size follow the user's font scale setting.
            view.SetTextSize(ComplexUnitType.Sp, CurrentScheme.FontSize);
        }

        private void SetSizes()
        {
            // Spacing is applied as padding on the icons rather than as margins, so the gaps are
            // part of each icon's bounds and clickable area.
            var leftView = State == SearchBarState.Inactive ? (View)_searchImageView : _backImageView;
            
            SetPaddingsForLeftView(leftView);
            SetPaddingsForRightViews();
        }

        private void SetPaddingsForLeftView(View view)
        {
            // Left padding is the start margin and right padding is the gap to the text; every
            // value is a dp amount for the current State converted to pixels.
            view?.SetPadding(
                UnitsExtensions.DpToPixels(CurrentScheme.StartMargin[State]),
                UnitsExtensions.DpToPixels(CurrentScheme.VerticalMargin[State]),
                UnitsExtensions.DpToPixels(CurrentScheme.IconToTextSpacing[State]),
                UnitsExtensions.DpToPixels(CurrentScheme.VerticalMargin[State])
            );
        }

        private void SetPaddingsForRightViews()
        {
            // Null-conditional calls are needed because these icons exist only in the active
            // layout. The clear icon keeps the text gap on its left and the separator gap on its
            // right; the filters icon keeps the separator gap on its left and the end margin on
            // its right.
            _clearImageView?.SetPadding(
                UnitsExtensions.DpToPixels(CurrentScheme.IconToTextSpacing[State]),
                UnitsExtensions.DpToPixels(CurrentScheme.VerticalMargin[State]),
                UnitsExtensions.DpToPixels(CurrentScheme.ClearIconToSeparatorSpacing[State]),
                UnitsExtensions.DpToPixels(CurrentScheme.VerticalMargin[State])
            );

            _filtersImageView?.SetPadding(
                UnitsExtensions.DpToPixels(CurrentScheme.FiltersIconToSeparatorSpacing[State]),
                UnitsExtensions.DpToPixels(CurrentScheme.VerticalMargin[State]),
                UnitsExtensions.DpToPixels(CurrentScheme.EndMargin[State]),
                UnitsExtensions.DpToPixels(CurrentScheme.VerticalMargin[State])
            );
        }

        private void SetConstraints()
        {
            // Only the inactive layout has its constraints rewritten in code; the active layout
            // keeps those from its XML.
            if (State == SearchBarState.Inactive)
            {
                SetConstraintsForInactiveLayout();
            }
        }

        private void SetConstraintsForInactiveLayout()
        {
            ConstraintSet constraintSet = new ConstraintSet();
            // Cloning copies the current constraints of every child, so only the container's four
            // edges below change when the set is applied back.
            constraintSet.Clone(this);

            constraintSet.Connect(_containerLayout.Id, (int) ConstraintSet.Start, ConstraintSet.ParentId, (int) ConstraintSet.Start);
            constraintSet.Connect(_containerLayout.Id, (int) ConstraintSet.End, ConstraintSet.ParentId, (int) ConstraintSet.End);
            constraintSet.Connect(_containerLayout.Id, (int) ConstraintSet.Top, ConstraintSet.ParentId, (int) ConstraintSet.Top);
            constraintSet.Connect(_containerLayout.Id, (int) ConstraintSet.Bottom, ConstraintSet.ParentId, (int) ConstraintSet.Bottom);

            constraintSet.ApplyTo(this);
        }

        private void Initialize(Context context, IAttributeSet attrs = null, int defStyleAttr = 0, int defStyleRes = 0)
        {
            // With no outline provider the view has no outline, so it casts no elevation shadow.
            this.OutlineProvider = null;
            
            // Clears any existing children before the chosen layout is inflated into this view.
            this.RemoveAllViews();
            
            if (attrs != null)
            {
                // Index 0 is the first attribute in the CiSearchBar styleable and is read as a
                // SearchBarState, keeping the current State when the attribute is absent.
                TypedArray typedArray = Context.Theme.ObtainStyledAttributes(attrs, _Microsoft.Android.Resource.Designer.ResourceConstant.Styleable.CiSearchBar,
                    defStyleAttr, defStyleRes);

                State = typedArray.GetEnum(0, State);
                
                // The TypedArray must be recycled after use, and the value has already been copied
                // into State.
                typedArray.Recycle();
            }

            // State must be known at this point, because it alone picks which layout is inflated,
            // and it cannot change afterwards.
            this.LayoutAndAttachBindingContextOrDesignMode(context,
                State == SearchBarState.Inactive
                    ? _Microsoft.Android.Resource.Designer.ResourceConstant.Layout.fenvarex_v2_layout_ss_search_bar_inactive
                    : _Microsoft.Android.Resource.Designer.ResourceConstant.Layout.fenvarex_v2_layout_ss_search_bar_active);
            
            Focusable = true;
            Clickable = true;
            // BeforeDescendants gives this view focus ahead of its children, so focus does not
            // land in the edit field automatically.
            DescendantFocusability = DescendantFocusability.BeforeDescendants;

            if (State == SearchBarState.Inactive)
            {
                LoadViewsFromInactiveView();
            }
            else
            {
                LoadViewsFromActiveView();
            }
        }

        private void LoadViewsFromInactiveView()
        {
            _containerLayout = FindViewById<ConstraintLayout>(_Microsoft.Android.Resource.Designer.ResourceConstant
                .Id.fenvarex_v2_ss_search_bar_inactive_containerLayout);
            _searchImageView = FindViewById<ImageView>(_Microsoft.Android.Resource.Designer.ResourceConstant.Id
                .fenvarex_v2_ss_search_bar_inactive_searchImageView);
            _searchTextView = FindViewById<TextView>(_Microsoft.Android.Resource.Designer.ResourceConstant.Id
                .fenvarex_v2_ss_search_bar_inactive_searchTextView);
        }
        
        private void LoadViewsFromActiveView()
        {
            SearchEditText = FindViewById<EditText>(_Microsoft.Android.Resource.Designer.ResourceConstant.Id
                .fenvarex_v2_ss_search_bar_active_searchEditText);
            _backImageView = FindViewById<ImageView>(_Microsoft.Android.Resource.Designer.ResourceConstant.Id
                .fenvarex_v2_ss_search_bar_active_backImageView);
            _clearImageView = FindViewById<ImageView>(_Microsoft.Android.Resource.Designer.ResourceConstant.Id
                .fenvarex_v2_ss_search_bar_active_clearImageView);
            _filtersImageView = FindViewById<ImageView>(_Microsoft.Android.Resource.Designer.ResourceConstant.Id
                .fenvarex_v2_ss_search_bar_active_filtersImageView);
            _separatorView = FindViewById<View>(_Microsoft.Android.Resource.Designer.ResourceConstant.Id
                .fenvarex_v2_ss_search_bar_active_separatorView);
        }

        private void AttachEvents()
        {
            if (SearchEditText != null)
            {
                // Removing before adding prevents a duplicate subscription when the view is
                // attached more than once.
                SearchEditText.TextChanged -= SearchEditTextOnTextChanged;
                SearchEditText.TextChanged += SearchEditTextOnTextChanged;
            }

            if (_backImageView != null)
            {
                _backImageView.Click -= BackImageViewOnClick;
                _backImageView.Click += BackImageViewOnClick;
            }

            if (_clearImageView != null)
            {
                _clearImageView.Click -= ClearImageViewOnClick;
                _clearImageView.Click += ClearImageViewOnClick;
            }

            if (_filtersImageView != null)
            {
                _filtersImageView.Click -= FiltersImageViewOnClick;
                _filtersImageView.Click += FiltersImageViewOnClick;
            }
        }

        private void DetachEvents()
        {
            if (SearchEditText != null)
            {
                SearchEditText.TextChanged -= SearchEditTextOnTextChanged;
            }

            if (_backImageView != null)
            {
                _backImageView.Click -= BackImageViewOnClick;
            }

            if (_clearImageView != null)
            {
                _clearImageView.Click -= ClearImageViewOnClick;
            }

            if (_filtersImageView != null)
            {
                _filtersImageView.Click -= FiltersImageViewOnClick;
            }
        }

        private void SearchEditTextOnTextChanged(object sender, TextChangedEventArgs e)
        {
            // Only visibility depends on the query text, so typing triggers no other restyling.
            SetVisibility();
        }

        private void SetVisibility()
        {
            if (_clearImageView != null)
            {
                // The clear icon is hidden for empty text; for example "" gives Gone and "ab"
                // gives Visible.
                _clearImageView.Visibility = SearchEditText?.Text.IsNullOrEmpty() == true ?
                    ViewStates.Gone : ViewStates.Visible;
            }

            if (_separatorView != null)
            {
                // The separator needs both conditions: with filtering on, "a" gives Visible and ""
                // gives Gone; with filtering off it is always Gone.
                _separatorView.Visibility = IsFilteringEnabled && SearchEditText?.Text.IsNullOrEmpty() == false ?
                    ViewStates.Visible : ViewStates.Gone;
            }

            if (_filtersImageView != null)
            {
                _filtersImageView.Visibility = IsFilteringEnabled ? ViewStates.Visible : ViewStates.Gone;
            }
        }

        private void BackImageViewOnClick(object sender, EventArgs e)
        {
            // The returned task is not awaited, so the click handler returns immediately.
            BackCommand?.ExecuteAsync();
        }

        private void ClearImageViewOnClick(object sender, EventArgs e)
        {
            // Setting null empties the field and raises TextChanged, which hides the clear icon
            // through SetVisibility.
            SearchEditText.Text = null;
        }
        
        private void FiltersImageViewOnClick(object sender, EventArgs e)
        {
            // The soft keyboard is hidden before the filters command runs.
            Context?.HideSoftKeyboard();
            FiltersCommand?.ExecuteAsync();
        }
    }
}
