/*
 * A ConstraintLayout showing a title and a new-message count from a SecureMessagesPO. Assigning
 * DataContext copies both values into the views at once. A tap anywhere on the view runs the
 * object's navigation command. The click handler is attached in OnAttachedToWindow and removed in
 * OnDetachedFromWindow, so only one subscription exists while the view is on screen.
 */
using Android.Content;
using Android.Runtime;
using Android.Util;
using Android.Views;
using AndroidX.ConstraintLayout.Widget;
using SOLRIRO.Notifications.SecureMessaging;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.UILibrary;
using EventArgs = System.EventArgs;

namespace FenvaRex.Mobile.Droid.ViewHolders.Menu;

[Register("fenvarex.mobile.droid.controls.SecureMessagesView")]
public class SecureMessagesView : ConstraintLayout
{
    private CiTextView _shareDealingNotificationTitle;
    private CiButton _newMessagesCounter;
    private View _separatorView;

    private SecureMessagesPO _dataContext;

    public SecureMessagesPO DataContext {
        get => _dataContext;
        set
        {
            _dataContext = value;
            Bind();
        }
    }
    
    public SecureMessagesView(Context context, IAttributeSet attrs) : base(context, attrs)
    {
        Initialize();
        SetColors();
    }

    protected SecureMessagesView(nint javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
    {
        Initialize();
        SetColors();
    }

    private void Initialize()
    {
        this.InflateView(Context, Resource.Layout.view_secure_messages);
        _shareDealingNotificationTitle = FindViewById<CiTextView>(Resource.Id.share_dealing_notification_title);
        _newMessagesCounter = FindViewById<CiButton>(Resource.Id.new_messages_counter);
        _separatorView = FindViewById<View>(Resource.Id.separator_view);
    }

    private void Bind()
    {
        // A null data context leaves the previous title and count showing.
        if (_dataContext is null)
            return;

        _shareDealingNotificationTitle.Text = _dataContext.Title;
        _newMessagesCounter.Text = _dataContext.CountString;
    }

    protected override void OnAttachedToWindow()
    {
        base.OnAttachedToWindow();
        // Click belongs to the whole layout, not only to the counter button. Pairing this with the
        // removal on detach keeps repeated attaches from stacking handlers.
        Click += OnNewMessagesCounterClick;
    }
    protected override void OnDetachedFromWindow()
    {
        base.OnDetachedFromWindow();
        Click -= OnNewMessagesCounterClick;
    }

    private void OnNewMessagesCounterClick(object sender, EventArgs e)
    {
        // Nothing happens when there is no data context or no command.
        _dataContext?.NavigateToSecureMessagesWebBrowserCommand?.Execute();
    }

    private void SetColors()
    {
        _separatorView.SetBackgroundColor("underlineColor");
    }
}
