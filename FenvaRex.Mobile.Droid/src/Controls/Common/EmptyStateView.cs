/*
 * An Android ConstraintLayout for an empty screen that shows an image, a header, a message and an
 * action button. Each text property writes its child view and hides that view while the text is
 * null or empty. The button shows only when it has both text and a command, and it is enabled from
 * the command's CanExecute. The child views are looked up in Initialize, which the three context
 * constructors call. The command's CanExecuteChanged and the button's Click are subscribed while
 * attached to a window and removed on detach.
 */
using System;
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Services.Themes;
using FenvaRex.Mobile.Core.Services.Interfaces;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using FenvaRex.Mobile.Shared.Controls.Customisations;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;

using SOLRIRO.FenvaRex.Common.Extensions;

namespace FenvaRex.Mobile.Droid.Controls.Common;

/// <summary>
/// Registered under a fixed Java name so that Android layouts and the runtime can refer to this
/// class by that name.
/// </summary>
[Register("fenvarex.mobile.droid.controls.EmptyStateView")]
public class EmptyStateView : ConstraintLayout, ICiViewBase, ISpotlightPOHolder, IMvxBindingContextOwner
{
    private string _header;
    private string _message;
    private string _imageName;
    private string _buttonText;

    private CiButton _emptyViewButton;
    private ImageView _emptyViewImage;
    private CiTextView _emptyViewHeader;
    private CiTextView _emptyViewMessage;

    private IMvxCommand _clickCommand;

    public EmptyStateView(Context context) : base(context)
    {
        Initialize(context);
    }

    public EmptyStateView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
        Initialize(context);
    }

    public EmptyStateView(Context context, IAttributeSet attrs, int defStyleAttr) : base(context, attrs, defStyleAttr)
    {
        Initialize(context);
    }

    /// <summary>
    /// The JNI constructor wraps an existing Java object and does not inflate the layout or look up
    /// child views.
    /// </summary>
    protected EmptyStateView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
    }

    public IMvxBindingContext BindingContext { get; set; }
    public ISpotlightPO SpotlightPO { get; set; }

    /// <summary>
    /// Read from the locator on every access rather than cached.
    /// </summary>
    public IThemeRepository ThemeRepository => ThemeRepositoryLocator.Repository;

    #region Properties

    public string ImageName
    {
        get => _imageName;
        set
        {
            // Equal values return early, so the drawable is not reloaded and the tint is not
            // reapplied.
            if (_imageName == value)
            {
                return;
            }

            _imageName = value;
            _emptyViewImage.SetImageDrawable(Context.GetDrawable(value));
            // The tint is reapplied so that the newly set drawable also uses the icon colour.
            SetColors();
        }
    }

    public string Header
    {
        get => _header;
        set
        {
            if (_header == value)
            {
                return;
            }

            _header = value;
            _emptyViewHeader.Text = value;

            // The header is hidden whenever it is set to null or an empty string.
            ToggleVisibilityIfNeeded(_emptyViewHeader, IsHeaderHidden);
        }
    }

    public string Message
    {
        get => _message;
        set
        {
            if (_message == value)
            {
                return;
            }

            _message = value;
            _emptyViewMessage.Text = value;

            ToggleVisibilityIfNeeded(_emptyViewMessage, IsMessageHidden);
        }
    }

    public string ButtonText
    {
        get => _buttonText;
        set
        {
            if (_buttonText == value)
            {
                return;
            }

            _buttonText = value;
            _emptyViewButton.Text = value;

            ToggleVisibilityIfNeeded(_emptyViewButton, IsButtonHidden);
        }
    }

    public IMvxCommand ClickCommand
    {
        get => _clickCommand;
        set
        {
            if (_clickCommand == value)
            {
                return;
            }

            // The handler is detached from the old command so that command no longer changes this
            // button's enabled state.
            if (_clickCommand != null)
            {
                _clickCommand.CanExecuteChanged -= OnClickCommandCanExecuteChanged;
            }

            _clickCommand = value;

            if (_clickCommand != null)
            {
                _clickCommand.CanExecuteChanged += OnClickCommandCanExecuteChanged;
            }

            // Button visibility depends on the command as well as the text, so it is rechecked
            // here.
            ToggleVisibilityIfNeeded(_emptyViewButton, IsButtonHidden);
            // Syncs Enabled right away instead of waiting for the new command to raise
            // CanExecuteChanged.
            OnClickCommandCanExecuteChanged(this, EventArgs.Empty);
        }
    }

    /// <summary>
    /// For example, ButtonText "Retry" with a null ClickCommand gives true, so the button stays
    /// hidden.
    /// </summary>
    private bool IsButtonHidden => ButtonText.IsNullOrEmpty() || ClickCommand == null;
    private bool IsHeaderHidden => Header.IsNullOrEmpty();
    private bool IsMessageHidden => Message.IsNullOrEmpty();

    #endregion

    #region View Configuration

    public void SetColors()
    {
        _emptyViewImage.SetTintColor("iconColor");
    }

    public void ApplyStyle(bool animate = false)
    {
        SetColors();
    }

    #endregion

    #region Lifecycle Methods

    protected override void OnAttachedToWindow()
    {
        base.OnAttachedToWindow();

        ApplyStyle();

        // Removing the handler before adding it keeps one subscription when the ClickCommand
        // setter already subscribed before attach, so the handler does not run twice per event.
        if (_clickCommand != null)
        {
            _clickCommand.CanExecuteChanged -= OnClickCommandCanExecuteChanged;
            _clickCommand.CanExecuteChanged += OnClickCommandCanExecuteChanged;
        }

        // Click is wired only while attached and is removed again in OnDetachedFromWindow.
        _emptyViewButton.Click += OnEmptyViewButtonClick;
    }

    protected override void OnDetachedFromWindow()
    {
        base.OnDetachedFromWindow();

        if (_clickCommand != null)
        {
            _clickCommand.CanExecuteChanged -= OnClickCommandCanExecuteChanged;
        }

        _emptyViewButton.Click -= OnEmptyViewButtonClick;
    }

    #endregion

    #region Only Control Methods

    private void Initialize(Context context)
    {
        // The layout must be inflated into this view before the FindViewById calls below can find
        // the child views.
        this.LayoutAndAttachBindingContextOrDesignMode(context, Resource.Layout.EmptyStateView, null);

        _emptyViewImage = FindViewById<ImageView>(Resource.Id.EmptyViewImage);
        _emptyViewButton = FindViewById<CiButton>(Resource.Id.EmptyViewButton);
        _emptyViewHeader = FindViewById<CiTextView>(Resource.Id.EmptyViewHeader);
        _emptyViewMessage = FindViewById<CiTextView>(Resource.Id.EmptyViewMessage);

        // At construction every property is still null, so all three views start hidden.
        ToggleVisibilityIfNeeded(_emptyViewButton, IsButtonHidden);
        ToggleVisibilityIfNeeded(_emptyViewHeader, IsHeaderHidden);
        ToggleVisibilityIfNeeded(_emptyViewMessage, IsMessageHidden);
    }

    private void ToggleVisibilityIfNeeded(View view, bool isHidden)
    {
        var state = GetViewState(isHidden);

        // The view's Visibility is written only when the wanted state differs from the current
        // one.
        if (view.Visibility != state)
        {
            view.Visibility = state;
        }
    }

    private ViewStates GetViewState(bool isHidden)
    {
        // Invisible keeps the hidden view's space in the layout, so the other pieces do not shift
        // when text appears.
        return isHidden ? ViewStates.Invisible : ViewStates.Visible;
    }

    #endregion

    #region Event handling

    private void OnClickCommandCanExecuteChanged(object sender, EventArgs e)
    {
        // A missing command leaves the button disabled. The button state changes when a command is
        // assigned and when the command raises CanExecuteChanged.
        _emptyViewButton.Enabled = ClickCommand?.CanExecute() ?? false;
    }

    private void OnEmptyViewButtonClick(object sender, EventArgs e)
    {
        // CanExecute is not checked here; the button's Enabled state, kept in sync by the
        // CanExecuteChanged handler, governs whether taps happen.
        _clickCommand?.Execute();
    }

    #endregion
}
