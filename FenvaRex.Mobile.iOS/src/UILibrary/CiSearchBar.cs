/*
 * Implements a themed search bar view loaded from a nib, with a hidden state, a collapsed inactive
 * look (icon plus placeholder label) and an expanded active look (text field with back, clear and
 * filters buttons). The State setter drives most changes: it stores the state and calls
 * SetVisibility, which shows or hides subviews, resizes the active area through the height
 * constraint built in SetSizes, and reapplies theme colors through ApplyStyle. All colors come
 * from the current theme's search bar scheme, a dictionary keyed by state. Initialize sets up
 * fonts, sizes, constraints, icons and event handlers in a fixed order, and ReleaseDesignerOutlets
 * unhooks handlers while disposing outlets.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using CoreGraphics;
using UIKit;
using Foundation;
using FenvaRex.Mobile.Core.Enums.UILibrary.States;
using FenvaRex.Mobile.Core.Schemes.SearchBar;
using System.Collections.Generic;
using MvvmCross.Commands;
using FenvaRex.Mobile.Core;
using FenvaRex.Mobile.iOS.Extensions.UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
    /// <summary>
    /// Register exposes the class to the Objective-C runtime under this name, so a storyboard or
    /// nib can create it and go through the handle constructor.
    /// </summary>
    [Register("CiSearchBar"), DesignTimeVisible(true)]
    public class CiSearchBar : CiViewBase
    {
        /// <summary>
        /// Nib that XibLoad instantiates with this view as owner, so its outlets bind to the outlet
        /// properties declared below.
        /// </summary>
        public static readonly UINib Nib;
        public static readonly NSString Key;
        /// <summary>
        /// Text shown by InactiveSearchLabel; the setter only stores it, and ApplyStyle or
        /// Initialize copies it onto the label.
        /// </summary>
        string _inactivePlaceholder;
        /// <summary>
        /// Placeholder of the editable field; it reaches the screen only when an attributed
        /// placeholder is rebuilt in ApplyStyle or SetColorsForActiveViews.
        /// </summary>
        string _activePlaceholder;
        /// <summary>
        /// Current display state, read by SetSizes and SetVisibility to choose visibility and the
        /// active view's height.
        /// </summary>
        SearchBarState _state;
        /// <summary>
        /// Height constraint created in SetSizes and retargeted by SetVisibility; it stays null
        /// until SetSizes has run, so SetVisibility depends on that order.
        /// </summary>
        NSLayoutConstraint _activeSearchViewHeightConstraint;
        /// <summary>
        /// Combined with the state in SetVisibility and checked again on each filters tap, so a
        /// disabled filter never runs its command.
        /// </summary>
        bool _isFilteringEnabled;
        /// <summary>
        /// Commands are stored through write-only properties and run from the tap handlers; a null
        /// command makes the tap do nothing.
        /// </summary>
        IMvxAsyncCommand _backCommand;
        IMvxAsyncCommand _filtersCommand;

        [OutletAttribute]
        UIView ActiveSearchView { get; set; }
        [OutletAttribute]
        UIButton BackButton { get; set; }
        [OutletAttribute]
        UIButton ClearButton { get; set; }
        [OutletAttribute]
        NSLayoutConstraint ClearButtonToSeparatorViewConstraint { get; set; }
        [OutletAttribute]
        NSLayoutConstraint ClearButtonToSuperviewTrailingConstraint { get; set; }
        [OutletAttribute]
        UIButton FiltersButton { get; set; }
        [OutletAttribute]
        UIImageView InactiveSearchImageView { get; set; }
        [OutletAttribute]
        NSLayoutConstraint InactiveSearchImageViewBottomConstraint { get; set; }
        [OutletAttribute]
        NSLayoutConstraint InactiveSearchImageViewLeadingConstraint { get; set; }
        [OutletAttribute]
        NSLayoutConstraint InactiveSearchImageViewTopConstraint { get; set; }
        [OutletAttribute]
        NSLayoutConstraint InactiveSearchImageViewTrailingConstraint { get; set; }
        [OutletAttribute]
        UILabel InactiveSearchLabel { get; set; }
        [OutletAttribute]
        UIView InactiveSearchView { get; set; }
        [OutletAttribute]
        NSLayoutConstraint InactiveSearchViewBottomConstraint { get; set; }
        [OutletAttribute]
        NSLayoutConstraint InactiveSearchViewLeadingConstraint { get; set; }
        [OutletAttribute]
        NSLayoutConstraint InactiveSearchViewTopConstraint { get; set; }
        [OutletAttribute]
        NSLayoutConstraint InactiveSearchViewTrailingConstraint { get; set; }
        [OutletAttribute]
        UITextField SearchTextField { get; set; }
        [OutletAttribute]
        UIView SeparatorView { get; set; }

        #region public

        /// <summary>
        /// Creates the bar in code with the given frame; the nib content is added only when XibLoad
        /// runs.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CiSearchBar(RectangleF bounds) : base(bounds)
        { }

        /// <summary>
        /// Used when the native side creates the instance, for example from a storyboard or nib
        /// through the Register name.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public CiSearchBar(nint handle) : base(handle)
        { }

        /// <summary>
        /// Paints every subview from both the Active and Inactive entries of the scheme regardless
        /// of the current state, so hidden parts already carry the right colors when they appear.
        /// The dictionary indexer throws KeyNotFoundException if either key is absent. With animate
        /// set, the color changes run in one UIView animation and LayoutIfNeeded inside the block
        /// lets constraint changes made just before, such as the height constant from
        /// SetVisibility, animate together with them.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void ApplyStyle(bool animate = false)
        {
            // Fetched once so both branches read the same theme snapshot for the whole call.
            var colors = CurrentColorScheme;

            if (animate)
            {
                UIView.Animate(CiAnimations.CiSearchBar.DurationColorsChanged, () =>
                {
                    // Instead of setting UIColor.Clear, we use our constant
                    BackgroundColor = Constants.ChartOptions.Transparent;

                    ActiveSearchView.BackgroundColor = colors[SearchBarState.Active].ActiveBackground;
                    InactiveSearchView.BackgroundColor = colors[SearchBarState.Inactive].InactiveBackground;

                    SearchTextField.TextColor = colors[SearchBarState.Active].TextColor;
                    InactiveSearchLabel.TextColor = colors[SearchBarState.Inactive].TextColor;
                    // Label text is refreshed here as well, so a placeholder set after
                    // initialization appears on the next style pass.
                    InactiveSearchLabel.Text = _inactivePlaceholder;

                    SearchTextField.TintColor = colors[SearchBarState.Active].CursorColor;
                    // The placeholder is rebuilt as an attributed string because plain placeholder
                    // text cannot carry the scheme's placeholder color.
                    SearchTextField.AttributedPlaceholder =
                        new NSAttributedString(_activePlaceholder, null,
                                               colors[SearchBarState.Active].PlaceholderColor.ToUiColor());

                    FiltersButton.SetTitleColor(colors[SearchBarState.Active].FiltersColor, UIControlState.Normal);

                    SeparatorView.BackgroundColor = colors[SearchBarState.Active].SeparatorColor;

                    ClearButton.TintColor = colors[SearchBarState.Active].ClearIconColor;
                    BackButton.TintColor = colors[SearchBarState.Active].BackIconColor;
                    InactiveSearchImageView.TintColor =
                        colors[SearchBarState.Inactive].InactiveIconColor.ToUiColor();

                    // Laying out inside the animation block makes pending layout changes animate
                    // along with the colors.
                    LayoutIfNeeded();
                });
            }
            else
            {
                // Same assignments as the animated branch, applied at once without a layout pass.
                BackgroundColor = Constants.ChartOptions.Transparent;

                ActiveSearchView.BackgroundColor = colors[SearchBarState.Active].ActiveBackground;
                InactiveSearchView.BackgroundColor =
                    colors[SearchBarState.Inactive].InactiveBackground;

                SearchTextField.TextColor = colors[SearchBarState.Active].TextColor;
                InactiveSearchLabel.TextColor = colors[SearchBarState.Inactive].TextColor;
                InactiveSearchLabel.Text = _inactivePlaceholder;

                SearchTextField.TintColor = colors[SearchBarState.Active].CursorColor;
                SearchTextField.AttributedPlaceholder =
                    new NSAttributedString(_activePlaceholder, null,
                                           colors[SearchBarState.Active].PlaceholderColor.ToUiColor());

                FiltersButton.SetTitleColor(colors[SearchBarState.Active].FiltersColor, UIControlState.Normal);

                SeparatorView.BackgroundColor = colors[SearchBarState.Active].SeparatorColor;

                ClearButton.TintColor = colors[SearchBarState.Active].ClearIconColor;
                BackButton.TintColor = colors[SearchBarState.Active].BackIconColor;
                InactiveSearchImageView.TintColor =
                    colors[SearchBarState.Inactive].InactiveIconColor.ToUiColor();
            }
        }

        #endregion

        #region Properties

        /// <summary>
        /// Write-only; the command runs from OnBackButtonTap.
        /// </summary>
        public IMvxAsyncCommand BackCommand { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set => _backCommand = value; }

        public IMvxAsyncCommand FiltersCommand { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set => _filtersCommand = value; }

        /// <summary>
        /// Exposes the nib's field so callers can bind text or events to it directly.
        /// </summary>
        public UITextField TextField { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get => SearchTextField; }

        /// <summary>
        /// Each assignment, even of an unchanged value, runs SetVisibility and therefore a full
        /// animated restyle.
        /// </summary>
        public SearchBarState State { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { _state = value; SetVisibility(); } }

        /// <summary>
        /// Stored only; assign before the next ApplyStyle or Initialize call for it to show.
        /// </summary>
        public string InactivePlaceholder { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set => _inactivePlaceholder = value; }

        public string ActivePlaceholder { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set => _activePlaceholder = value; }

        /// <summary>
        /// Sets the button's visibility at once without looking at the state; SetVisibility later
        /// combines the flag with the state, hiding the button while inactive.
        /// </summary>
        public bool IsFilteringEnabled { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set { _isFilteringEnabled = value; FiltersButton.Hidden = !_isFilteringEnabled; } }

        #endregion

        #region Private

        #region Properties

        /// <summary>
        /// Read on every access, so a theme switch is picked up by the next style or layout call
        /// without extra caching.
        /// </summary>
        SearchBarScheme CurrentScheme { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get => CiColorThemes.CurrentTheme.SearchBarTheme; }

        Dictionary<SearchBarState, SearchBarColorScheme> CurrentColorScheme { [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get => CurrentScheme.ColorScheme; }

        #endregion

        #region Configuration

        /// <summary>
        /// The order matters: outlets must exist after XibLoad before any styling, SetSizes must
        /// create the height constraint before SetVisibility updates it, and handlers are attached
        /// last, once every button is in place.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void Initialize()
        {
            XibLoad();

            SetTextStyle();

            SetColors();

            SetSizes();

            SetConstraints();

            SetVisibility();

            // Sets the label text directly because SetVisibility's styling pass may have run
            // before the placeholder was assigned.
            InactiveSearchLabel.Text = _inactivePlaceholder;

            // Because properties and private fields are setted brfore they are set into xml properties those lines are
            // needed to set colors and icons properly initially.
            SetColors();
            // Icons are set after the second color pass; the clear and back images use template
            // rendering so their tint colors apply.
            SetIcons();

            // Attaching again without a matching DetachGestureRecognizers would stack handlers and
            // run each command twice per tap.
            AttachGestureRecognizers();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void XibLoad()
        {
            // Passing this as owner connects the nib's outlets to this instance; the first
            // top-level object is taken as the content view.
            var arrayOfView = Nib.Instantiate(this, null);
            var view = arrayOfView.GetItem<UIView>(0);

            // The content view is sized to the current bounds at load time, so the bar should
            // already have its final size here or be resized later.
            view.Frame = Bounds;
            view.ReloadInputViews();

            AddSubview(view);
        }

        /// <summary>
        /// Takes the inactive colors from the current scheme's Inactive entry; the label text and
        /// placeholder are not touched here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SetColorsForInactiveViews(UIColor backgroundColor, UIColor placeholderColor)
        {
            InactiveSearchView.BackgroundColor = CurrentColorScheme[SearchBarState.Inactive].InactiveBackground;
            InactiveSearchLabel.TextColor = CurrentColorScheme[SearchBarState.Inactive].TextColor;

            InactiveSearchImageView.TintColor = CurrentColorScheme[SearchBarState.Inactive].InactiveIconColor.ToUiColor();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SetColorsForActiveViews(UIColor backgroundColor, UIColor placeholderColor)
        {
            ActiveSearchView.BackgroundColor = CurrentScheme.ColorScheme[SearchBarState.Active].ActiveBackground;
            SearchTextField.TextColor = CurrentColorScheme[SearchBarState.Active].TextColor;
            SearchTextField.TintColor = CurrentColorScheme[SearchBarState.Active].CursorColor;
            SearchTextField.AttributedPlaceholder =
                new NSAttributedString(_activePlaceholder, null, placeholderColor);
            SeparatorView.BackgroundColor = CurrentColorScheme[SearchBarState.Active].SeparatorColor;
            FiltersButton.SetTitleColor(CurrentColorScheme[SearchBarState.Active].FiltersColor, UIControlState.Normal);

            ClearButton.TintColor = CurrentColorScheme[SearchBarState.Active].ClearIconColor;
            BackButton.TintColor = CurrentColorScheme[SearchBarState.Active].BackIconColor;
        }

        #endregion

        #region Initial UI Setup

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SetIcons()
        {
            InactiveSearchImageView.Image = UIImage.FromBundle(CiImages.SearchBar.SearchIcon);
            // AlwaysTemplate drops the image's own colors and draws it in the button's tint, which
            // ApplyStyle sets from the scheme.
            ClearButton.SetImage(UIImage.FromBundle(CiImages.SearchBar.ClearIcon).ImageWithRenderingMode(UIImageRenderingMode.AlwaysTemplate), UIControlState.Normal);
            BackButton.SetImage(UIImage.FromBundle(CiImages.SearchBar.BackIcon).ImageWithRenderingMode(UIImageRenderingMode.AlwaysTemplate), UIControlState.Normal);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SetTextStyle()
        {
            SearchTextField.Font = Constants.SearchBar.ActiveSearchFont;
            InactiveSearchLabel.Font = Constants.SearchBar.InactiveSearchFont;
            FiltersButton.Font = Constants.SearchBar.FiltersFont;
        }

        /// <summary>
        /// Height follows the state: with an ActiveHeight of 56 the active view is 56 tall when
        /// Active and 56 * 0.7 = 39.2 otherwise. SetVisibility later changes only this constraint's
        /// constant, so it must use the same rule.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SetSizes()
        {
            _activeSearchViewHeightConstraint =
                NSLayoutConstraint.Create(ActiveSearchView,
                                          NSLayoutAttribute.Height,
                                          NSLayoutRelation.Equal,
                                          null,
                                          NSLayoutAttribute.NoAttribute,
                                          1.0f,
                                          _state == SearchBarState.Active
                                          ? CurrentScheme.ActiveHeight
                                          : CurrentScheme.ActiveHeight * 0.7f);

            // The constraint is installed on the view itself because it has no second item.
            _activeSearchViewHeightConstraint.AddTo(ActiveSearchView);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SetConstraints()
        {
            // Inactive defaults are applied first and the active layout is added on top, so both
            // layouts coexist and visibility decides which one is seen.
            SetDefaultConstraintsForInactiveView();
            SetActiveViewConstraints();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SetDefaultConstrains()
        {
            // Shared base constraints; both the inactive and the active setup call this, so it
            // runs twice during SetConstraints.
            BackButton.Constrain(LayoutConstraintConstants.FixedWidthButtonConstants);

            InactiveSearchView.Constrain(InactiveSearchViewLeadingConstraint,
                                         InactiveSearchViewTopConstraint,
                                         InactiveSearchViewTrailingConstraint,
                                         InactiveSearchViewBottomConstraint);

            InactiveSearchImageView.Constrain(InactiveSearchImageViewLeadingConstraint,
                                              InactiveSearchImageViewTopConstraint,
                                              InactiveSearchImageViewTrailingConstraint,
                                              InactiveSearchImageViewBottomConstraint);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SetDefaultConstraintsForInactiveView()
        {
            SetDefaultConstrains();
            // Resets the inactive constraints right after applying them and also hides the back
            // button and forces a layout pass.
            ResetDefaultConstraintsForInactiveView();

            // Starting values for the buttons: the filters button may be hidden again by
            // SetVisibility, and the clear button stays hidden until the field has text.
            FiltersButton.Hidden = false;
            ClearButton.Hidden = true;

            // Ensures the keyboard is not up while the collapsed layout is being built.
            SearchTextField.ResignFirstResponder();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ResetDefaultConstraintsForInactiveView()
        {
            InactiveSearchView.ResetConstrains();
            InactiveSearchImageView.ResetConstrains();
            BackButton.Hidden = true;

            // Applies the reset constraints at once so later layout reads see them.
            LayoutIfNeeded();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SetActiveViewConstraints()
        {
            // Builds the expanded layout: back button at the leading edge below the scheme's top
            // margin, active view pinned to the top and both sides, field inside it, filters
            // button fixed at 80 wide on the trailing side, and the clear button as wide as the
            // active height.
            SetDefaultConstrains();

            BackButton.Leading().AtSameAs(this);
            BackButton.AtTopOf(this, CurrentScheme.ActiveTopMargin);
            FiltersButton.Width().EqualTo(80);
            ClearButton.Width().EqualTo(CurrentScheme.ActiveHeight);

            ActiveSearchView.Leading().AtSameAs(this);
            ActiveSearchView.AtTopOf(this);
            ActiveSearchView.Trailing().AtSameAs(this);

            SearchTextField.Leading().AtSameAs(this, CurrentScheme.ActiveLeadingMargin);
            SearchTextField.Top().AtSameAs(ActiveSearchView);
            FiltersButton.Constrain((button) => button.WithSameTop(),
                                    (button) => button.Trailing().AtSameAs(this),
                                    (button) => button.WithSameHeight());
            ClearButton.Constrain((button) => button.WithSameTop(),
                                  (button) => ClearButtonToSuperviewTrailingConstraint = button.Right().AtSameAs(this),
                                  (button) => button.WithSameHeight());

            SeparatorView.Constrain((view) => ClearButtonToSeparatorViewConstraint = view.Leading().EqualTo(ClearButton),
                                    (view) => view.WithSameTop());
            // The separator's leading constraint is captured in the lambda and its constant then
            // overwritten to 48, regardless of the value the helper set.
            ClearButtonToSeparatorViewConstraint.Constant = 48F;
            SeparatorView.Trailing(Layout.ConstantMedium).AtSameAs(ClearButton);
            SeparatorView.Bottom().AtSameAs(ActiveSearchView);

            // Trailing of the field equals the filters button's leading plus ActiveTrailingMargin,
            // so the sign of that scheme value decides whether the field stops short of the button
            // or overlaps it.
            NSLayoutConstraint.Create(SearchTextField,
                                      NSLayoutAttribute.Trailing,
                                      NSLayoutRelation.Equal,
                                      FiltersButton,
                                      NSLayoutAttribute.Leading,
                                      1,
                                      CurrentScheme.ActiveTrailingMargin)
                              .AddTo(SearchTextField);

            // Bottom of the field equals the separator's bottom plus ActiveBottomMargin, placing
            // the separator under the text by the scheme value.
            NSLayoutConstraint.Create(SearchTextField,
                                      NSLayoutAttribute.Bottom,
                                      NSLayoutRelation.Equal,
                                      SeparatorView,
                                      NSLayoutAttribute.Bottom,
                                      1,
                                      CurrentScheme.ActiveBottomMargin)
                              .AddTo(SearchTextField);
        }

        #endregion

        #region Constraint Helpers

        /// <summary>
        /// Swaps a constraint for a new one on the given dimension: the old one is deactivated
        /// first so both never apply together, and through ref the caller's field then holds the
        /// new active constraint at Required priority.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SetConstraintConstant(NSLayoutDimension layoutDimension, ref NSLayoutConstraint constraint, nfloat constant)
        {
            constraint.Active = false;
            constraint = layoutDimension.Constraint(constant);
            constraint.Active = true;
            constraint.Priority = (float)UILayoutPriority.Required;
        }

        #endregion

        #region Visibility

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SetVisibility()
        {
            // If not searchbar don't show
            Hidden = (_state == SearchBarState.Hidden);

            // If active, show active search view
            ActiveSearchView.Hidden = (_state == SearchBarState.Inactive);
            // In the Active state the filters button appears only while filtering is enabled, in
            // line with the flag check in OnFiltersButtonTap.
            FiltersButton.Hidden = (_state == SearchBarState.Inactive) || !_isFilteringEnabled;

            // If inactive show the label and image, and hide the back button
            InactiveSearchView.Hidden = (_state != SearchBarState.Inactive);
            BackButton.Hidden = (_state == SearchBarState.Inactive || _state == SearchBarState.Hidden);

            // The height constant is changed on the existing constraint rather than replaced, so
            // the animated ApplyStyle below can lay it out smoothly.
            _activeSearchViewHeightConstraint.Constant = (_state == SearchBarState.Active)
            ? CurrentScheme.ActiveHeight
            : CurrentScheme.ActiveHeight * 0.7f;

            // Leaving the active state dismisses the keyboard and restores the inactive
            // constraints, which also hides the back button a second time.
            if (_state != SearchBarState.Active)
            {
                // Null-conditional because the field may not be loaded when the state is first
                // set.
                SearchTextField?.ResignFirstResponder();
                ResetDefaultConstraintsForInactiveView();
                SetNeedsDisplay();
            }

            // Runs on every state change, always animated, so colors and the new height change
            // together.
            ApplyStyle(animate: true);
        }

        #endregion

        #region Interaction

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void OnBackButtonTap(object sender, EventArgs e)
        {
            // Execute starts the async command without awaiting it here; a tap with no command set
            // does nothing.
            _backCommand?.Execute();
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void OnClearButtonTap(object sender, EventArgs e)
        {
            // Setting Text in code does not go through the EditingChanged path above, so the event
            // is sent here to update bindings and the clear button's visibility.
            SearchTextField.Text = string.Empty;
            SearchTextField.SendActionForControlEvents(UIControlEvent.EditingChanged);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void OnFiltersButtonTap(object sender, EventArgs e)
        {
            // Checked again here, so a tap on a button left visible still does nothing while
            // filtering is disabled.
            if (_isFilteringEnabled)
            {
                _filtersCommand?.Execute();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void SearchTextFieldOnEditingChanged(object sender, EventArgs e)
        {
            // The clear button shows only while the field is focused, being edited and non-empty;
            // every other case hides it.
            if (SearchTextField.IsFirstResponder && SearchTextField.IsEditing)
            {
                // Null text counts as length 0, so a cleared or unset field hides the button as
                // well.
                if ((SearchTextField.Text?.Length ?? 0) == 0)
                {
                    ClearButton.Hidden = true;
                    return;
                }

                ClearButton.Hidden = false;
            }
            else
            {
                ClearButton.Hidden = true;
            }
        }

        /// <summary>
        /// Removes exactly the four handlers that AttachGestureRecognizers adds, keeping the two
        /// methods symmetric.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void DetachGestureRecognizers()
        {
            BackButton.TouchUpInside -= OnBackButtonTap;
            ClearButton.TouchUpInside -= OnClearButtonTap;
            FiltersButton.TouchUpInside -= OnFiltersButtonTap;
            SearchTextField.EditingChanged -= SearchTextFieldOnEditingChanged;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected override void AttachGestureRecognizers()
        {
            BackButton.TouchUpInside += OnBackButtonTap;
            ClearButton.TouchUpInside += OnClearButtonTap;
            FiltersButton.TouchUpInside += OnFiltersButtonTap;
            SearchTextField.EditingChanged += SearchTextFieldOnEditingChanged;
        }

        #endregion

        #endregion

        #region MemoryManagement

        /// <summary>
        /// Each outlet is unhooked from its handler before Dispose so no event reaches this
        /// instance through a released native object, then set to null so a second call skips it.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        void ReleaseDesignerOutlets()
        {
            if (BackButton != null)
            {
                BackButton.TouchUpInside -= OnBackButtonTap;
                BackButton.Dispose();
                BackButton = null;
            }

            if (ClearButton != null)
            {
                ClearButton.TouchUpInside -= OnClearButtonTap;
                ClearButton.Dispose();
                ClearButton = null;
            }

            if (ClearButtonToSeparatorViewConstraint != null)
            {

                ClearButtonToSeparatorViewConstraint.Dispose();
                ClearButtonToSeparatorViewConstraint = null;
            }

            if (ClearButtonToSuperviewTrailingConstraint != null)
            {

                ClearButtonToSuperviewTrailingConstraint.Dispose();
                ClearButtonToSuperviewTrailingConstraint = null;
            }

            if (FiltersButton != null)
            {
                FiltersButton.TouchUpInside -= OnFiltersButtonTap;
                FiltersButton.Dispose();
                FiltersButton = null;
            }

            if (InactiveSearchImageView != null)
            {

                InactiveSearchImageView.Dispose();
                InactiveSearchImageView = null;
            }

            if (InactiveSearchImageViewBottomConstraint != null)
            {

                InactiveSearchImageViewBottomConstraint.Dispose();
                InactiveSearchImageViewBottomConstraint = null;
            }

            if (InactiveSearchImageViewLeadingConstraint != null)
            {

                InactiveSearchImageViewLeadingConstraint.Dispose();
                InactiveSearchImageViewLeadingConstraint = null;
            }

            if (InactiveSearchImageViewTopConstraint != null)
            {

                InactiveSearchImageViewTopConstraint.Dispose();
                InactiveSearchImageViewTopConstraint = null;
            }

            if (InactiveSearchImageViewTrailingConstraint != null)
            {

                InactiveSearchImageViewTrailingConstraint.Dispose();
                InactiveSearchImageViewTrailingConstraint = null;
            }

            if (InactiveSearchLabel != null)
            {

                InactiveSearchLabel.Dispose();
                InactiveSearchLabel = null;
            }

            if (InactiveSearchView != null)
            {

                InactiveSearchView.Dispose();
                InactiveSearchView = null;
            }

            if (InactiveSearchViewBottomConstraint != null)
            {

                InactiveSearchViewBottomConstraint.Dispose();
                InactiveSearchViewBottomConstraint = null;
            }

            if (InactiveSearchViewLeadingConstraint != null)
            {

                InactiveSearchViewLeadingConstraint.Dispose();
                InactiveSearchViewLeadingConstraint = null;
            }

            if (InactiveSearchViewTopConstraint != null)
            {

                InactiveSearchViewTopConstraint.Dispose();
                InactiveSearchViewTopConstraint = null;
            }

            if (InactiveSearchViewTrailingConstraint != null)
            {

                InactiveSearchViewTrailingConstraint.Dispose();
                InactiveSearchViewTrailingConstraint = null;
            }

            if (SearchTextField != null)
            {
                SearchTextField.EditingChanged -= SearchTextFieldOnEditingChanged;
                SearchTextField.Dispose();
                SearchTextField = null;
            }

            if (SeparatorView != null)
            {

                SeparatorView.Dispose();
                SeparatorView = null;
            }
        }

        #endregion
    }
}
