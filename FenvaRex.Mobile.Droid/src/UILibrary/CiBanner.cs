/*
 * A banner built on ConstraintLayout that shows an icon, one text line merging an optional title
 * and message, and an optional side note. Every public setter stores its value and calls
 * ApplyStyle, which reads the BannerScheme for the current BannerStyle and then, in order, fills
 * in a default icon, rebuilds the constraints, styles the text and applies the colors. Initialize
 * inflates the layout and caches the three child views, so it must run before any setter touches
 * them. A style read from XML attributes is stored without restyling and takes effect when the
 * view is attached to a window.
 */
using Android.Content;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Text;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.Core.Widget;
using FenvaRex.Mobile.Core.Enums;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight;
using FenvaRex.Mobile.Core.PresentationObjects.Spotlight.Interfaces;
using FenvaRex.Mobile.Core.Schemes;
using FenvaRex.Mobile.Core.Schemes.Banners;
using FenvaRex.Mobile.Core.Spotlight;
using FenvaRex.Mobile.Droid.Extensions;
using FenvaRex.Mobile.Droid.Extensions.StringExtensions;
using FenvaRex.Mobile.Droid.Extensions.TextViewExtensions;
using FenvaRex.Mobile.Droid.Extensions.TypedArrayExtensions;
using FenvaRex.Mobile.Droid.Factories;
using MvvmCross.Binding.BindingContext;
using SOLRIRO.FenvaRex.Common.Extensions;
using SOLRIRO.Spotlight;
using _Microsoft.Android.Resource.Designer;

namespace FenvaRex.Mobile.Droid.UILibrary;

[Register("fenvarex.mobile.droid.uilibrary.CiBanner")]
public class CiBanner
    : ConstraintLayout,
      ICiViewBase,
      ISpotlightPOHolder,
      IMvxBindingContextOwner
{
    /// <summary>
    /// Key into Schemes.Banner; Initialize writes it directly from XML, so no ApplyStyle runs until
    /// OnAttachedToWindow.
    /// </summary>
    private BannerStyle _bannerStyle;
    private TextView _messageTextView;
    private TextView _sideNoteTextView;
    private ImageView _iconImageView;
    private string _title;
    private string _message;
    private string _sideNote;
    private string _iconName;
    /// <summary>
    /// Message text seen by the last posted auto-size pass, so auto-size is reset only when the
    /// text has changed.
    /// </summary>
    private string _previousText;
    private ISpotlightPO _spotlightPO;

    public CiBanner(Context context)
        : base(context)
    {
        Initialize(context);
    }

    public CiBanner(Context context, IAttributeSet attrs)
        : base(context, attrs)
    {
        Initialize(context, attrs);
    }

    public IMvxBindingContext BindingContext { get; set; }

    public BannerStyle BannerStyle
    {
        get => _bannerStyle;
        set
        {
            _bannerStyle = value;
            ApplyStyle();
        }
    }

    public string Title
    {
        get => _title;
        set
        {
            _title = value;
            ApplyStyle();
        }
    }

    public string Message
    {
        get => _message;
        set
        {
            _message = value;
            ApplyStyle();
        }
    }

    public string SideNote
    {
        get => _sideNote;
        set
        {
            _sideNote = value;
            // The text is assigned here because ApplyStyle only changes the side note's visibility
            // and constraints, never its text.
            _sideNoteTextView.Text = value;
            ApplyStyle();
        }
    }

    public string IconName
    {
        get => _iconName;
        set
        {
            // A null or empty value stores the scheme's default icon name in the field.
            _iconName = value.IsNullOrEmpty() ? CurrentScheme.DefaultIconName : value;
            Drawable drawable = Context.GetDrawable(value);
            _iconImageView.SetImageDrawable(drawable);
            ApplyStyle();
        }
    }

    public ISpotlightPO SpotlightPO
    {
        // Created on first read, so callers never get null unless null is assigned.
        get => _spotlightPO ??= new SpotlightPO();
        set => _spotlightPO = value;
    }

    /// <summary>
    /// Each derived size below re-reads this lookup, so a new BannerStyle changes every margin at
    /// the next ApplyStyle.
    /// </summary>
    private BannerScheme CurrentScheme => Schemes.Banner[BannerStyle];

    /// <summary>
    /// Scheme sizes are in dp and are converted to pixels because ConstraintSet sizes and margins
    /// are pixel values.
    /// </summary>
    private int IconHeight => Context.DpToPx(CurrentScheme.IconHeight);

    private int IconWidth => Context.DpToPx(CurrentScheme.IconWidth);

    private int IconToStartMargin => Context.DpToPx(CurrentScheme.IconToStartMargin);

    private int IconVerticalMinimumMargin => Context.DpToPx(CurrentScheme.IconVerticalMinimumMargin);

    private int MessageVerticalMargin => Context.DpToPx(CurrentScheme.MessageVerticalMargin);

    private int MessageToIconMargin => Context.DpToPx(CurrentScheme.MessageToIconMargin);

    private int MessageToEndMargin => Context.DpToPx(CurrentScheme.MessageToEndMargin);

    private int SideNoteToEndMargin => Context.DpToPx(CurrentScheme.SideNoteToEndMargin);

    public void SetColors()
    {
        // The one foreground color is shared by the icon tint and both text views.
        Color backgroundColor = CurrentScheme.BannerColorScheme.BackgroundColorKey.ConvertKeyToColor();
        Color foregroundColor = CurrentScheme.BannerColorScheme.ForegroundColorKey.ConvertKeyToColor();

        SetBackgroundColor(backgroundColor);
        _iconImageView.Drawable?.SetTint(foregroundColor.ToArgb());
        _messageTextView.SetTextColor(foregroundColor);
        _sideNoteTextView.SetTextColor(foregroundColor);
    }

    /// <summary>
    /// The default icon is set before SetColors so that the tint also reaches it.
    /// </summary>
    public void ApplyStyle(bool animate = false)
    {
        SetDefaultIconIfNeeded();
        SetConstraints();
        SetTextStyle();
        SetColors();
    }

    protected override void OnAttachedToWindow()
    {
        base.OnAttachedToWindow();
        // Applies the style read from XML in Initialize, which was stored without a restyle.
        ApplyStyle();
    }

    private void Initialize(
        Context context,
        IAttributeSet? attrs = null,
        int defStyleAttr = 0,
        int defStyleRes = 0)
    {
        // The ids looked up below must exist in view_ci_banner.
        this.LayoutAndAttachBindingContextOrDesignMode(context, Resource.Layout.view_ci_banner);

        _messageTextView = (TextView)FindViewById(Resource.Id.mainTextView);
        _sideNoteTextView = (TextView)FindViewById(Resource.Id.sideNoteTextView);
        _iconImageView = (ImageView)FindViewById(Resource.Id.iconImageView);

        _messageTextView.SetSpannableFactory(new CiSpannableFactory());

        // Banners created in code skip attribute reading and keep the enum's default value until
        // BannerStyle is set.
        if (attrs is null)
        {
            return;
        }

        TypedArray typedArray = Context.Theme.ObtainStyledAttributes(attrs, ResourceConstant.Styleable.CiBanner, defStyleAttr, defStyleRes);
        // Index 0 is the first attribute of the CiBanner styleable; when it is absent, Standard is
        // used. Recycle releases the array after the read.
        _bannerStyle = typedArray.GetEnum(0, BannerStyle.Standard);
        typedArray.Recycle();
    }

    private void SetDefaultIconIfNeeded()
    {
        // Keeps any drawable already set through IconName.
        if (_iconImageView.Drawable is not null)
        {
            return;
        }

        Drawable defaultIconDrawable = Context.GetDrawable(CurrentScheme.DefaultIconName);
        _iconImageView.SetImageDrawable(defaultIconDrawable);
    }

    private void SetConstraints()
    {
        // The managed views are cleared after cloning so that connections from an earlier call do
        // not remain. For example, the message's end link to the side note must go once the side
        // note becomes empty.
        var set = new ConstraintSet();
        set.Clone(this);
        ClearPreviousConstraints(set);

        SetIconConstraints(set);
        SetMessageConstraints(set);
        SetSideNoteConstraints(set);

        set.ApplyTo(this);
    }

    private void ClearPreviousConstraints(ConstraintSet set)
    {
        set.Clear(Resource.Id.mainTextView);
        set.Clear(Resource.Id.sideNoteTextView);
        set.Clear(Resource.Id.iconImageView);
    }

    private void SetIconConstraints(ConstraintSet set)
    {
        // Top and bottom are pinned to the parent with the same margin, which centers the
        // fixed-size icon vertically and keeps at least that margin around it.
        set.ConstrainWidth(Resource.Id.iconImageView, IconWidth);
        set.ConstrainHeight(Resource.Id.iconImageView, IconHeight);
        set.Connect(Resource.Id.iconImageView, (int)ConstraintSet.Start, 0, (int)ConstraintSet.Start, IconToStartMargin);
        set.Connect(Resource.Id.iconImageView, (int)ConstraintSet.Top, 0, (int)ConstraintSet.Top, IconVerticalMinimumMargin);
        set.Connect(Resource.Id.iconImageView, (int)ConstraintSet.Bottom, 0, (int)ConstraintSet.Bottom, IconVerticalMinimumMargin);
    }

    private void SetMessageConstraints(ConstraintSet set)
    {
        // A width of 0 means match-constraint, so the message fills the space between the icon's
        // end and the end target chosen below.
        set.ConstrainWidth(Resource.Id.mainTextView, 0);
        set.ConstrainHeight(Resource.Id.mainTextView, ConstraintSet.WrapContent);
        set.Connect(Resource.Id.mainTextView, (int)ConstraintSet.Start, Resource.Id.iconImageView, (int)ConstraintSet.End, MessageToIconMargin);
        set.Connect(Resource.Id.mainTextView, (int)ConstraintSet.Top, 0, (int)ConstraintSet.Top, MessageVerticalMargin);
        set.Connect(Resource.Id.mainTextView, (int)ConstraintSet.Bottom, 0, (int)ConstraintSet.Bottom, MessageVerticalMargin);
        // With no side note the message runs to the parent's end; otherwise it stops at the side
        // note's start.
        if (SideNote.IsNullOrEmpty())
        {
            set.Connect(Resource.Id.mainTextView, (int)ConstraintSet.End, 0, (int)ConstraintSet.End, MessageToEndMargin);
            return;
        }

        set.Connect(Resource.Id.mainTextView, (int)ConstraintSet.End, Resource.Id.sideNoteTextView, (int)ConstraintSet.Start, MessageToEndMargin);
    }

    private void SetSideNoteConstraints(ConstraintSet set)
    {
        set.ConstrainWidth(Resource.Id.sideNoteTextView, ConstraintSet.WrapContent);
        set.ConstrainHeight(Resource.Id.sideNoteTextView, ConstraintSet.WrapContent);

        // An empty side note is set to Gone, so it takes no space. Otherwise it wraps its content,
        // lines up with the message's top and is pinned to the parent's end.
        if (SideNote.IsNullOrEmpty())
        {
            set.SetVisibility(Resource.Id.sideNoteTextView, (int)ViewStates.Gone);
            return;
        }

        set.SetVisibility(Resource.Id.sideNoteTextView, (int)ViewStates.Visible);
        set.Connect(Resource.Id.sideNoteTextView, (int)ConstraintSet.Top, Resource.Id.mainTextView, (int)ConstraintSet.Top);
        set.Connect(Resource.Id.sideNoteTextView, (int)ConstraintSet.End, 0, (int)ConstraintSet.End, SideNoteToEndMargin);
    }

    private void SetTextStyle()
    {
        SetSideNodeTextStyle();
        SetMessageTextStyle();
    }

    private void SetSideNodeTextStyle()
    {
        // int.MinValue marks an unset size; if the font or size is missing, the side note keeps
        // its current styling.
        if (CurrentScheme.SideNoteFont.IsNullOrEmpty() || CurrentScheme.SideNoteFontSize == int.MinValue)
        {
            return;
        }

        _sideNoteTextView.Typeface = Context.GetTypeface(CurrentScheme.SideNoteFont);
        _sideNoteTextView.SetMaxLines(CurrentScheme.SideNoteMaxNumberOfLines);
        _sideNoteTextView.SetTextSize(ComplexUnitType.Sp, CurrentScheme.SideNoteFontSize);
    }

    private void SetMessageTextStyle()
    {
        // Both fonts are required because SetMessage can use either one.
        if (CurrentScheme.MessageFont.IsNullOrEmpty() ||
            CurrentScheme.TitleFont.IsNullOrEmpty() ||
            CurrentScheme.MessageFontSize == int.MinValue)
        {
            return;
        }

        _messageTextView.Gravity = GravityFlags.CenterVertical;
        _messageTextView.SetMaxNumberOfLines(CurrentScheme.MessageMaxNumberOfLines);

        SetMessage();

        // The posted action runs later on the UI thread. If the text changed, auto-size is first
        // turned off. The size is then reset to MessageFontSize and uniform auto-size is turned on
        // again, from MessageMinFontSize up to MessageFontSize in steps of MessageFontGranularity
        // sp. Each new text therefore starts from the full size and is shrunk only as far as
        // needed.
        Post(() =>
        {
            if (_previousText != _messageTextView.Text)
            {
                TextViewCompat.SetAutoSizeTextTypeWithDefaults(_messageTextView, TextViewCompat.AutoSizeTextTypeNone);
                _previousText = _messageTextView.Text;
            }

            _messageTextView.SetTextSize(ComplexUnitType.Sp, CurrentScheme.MessageFontSize);
            TextViewCompat.SetAutoSizeTextTypeUniformWithConfiguration(
                _messageTextView,
                CurrentScheme.MessageMinFontSize,
                CurrentScheme.MessageFontSize,
                CurrentScheme.MessageFontGranularity,
                (int)ComplexUnitType.Sp);
        });
    }

    private void SetMessage()
    {
        // Cases: both empty give empty text, one present uses its own font, and both present are
        // joined with a space and given two font spans.
        if (Title.IsNullOrEmpty() && Message.IsNullOrEmpty())
        {
            _messageTextView.Text = string.Empty;
            return;
        }

        Typeface titleFont = Context.GetTypeface(CurrentScheme.TitleFont);
        Typeface messageFont = Context.GetTypeface(CurrentScheme.MessageFont);

        if (Title.IsNullOrEmpty())
        {
            _messageTextView.Text = Message;
            _messageTextView.Typeface = messageFont;
            return;
        }

        if (Message.IsNullOrEmpty())
        {
            _messageTextView.Text = Title;
            _messageTextView.Typeface = titleFont;
            return;
        }

        // For example, Title "Note" and Message "Saved" give "Note Saved". The title font covers
        // 0–4 and the message font covers 4–10, so the joining space takes the message font.
        var joinedText = $"{Title} {Message}";

        var joinedSpannableString = new SpannableString(joinedText);
        joinedSpannableString.SetSpan(
            TypefaceSpanFactory.CreateTypefaceSpan(titleFont),
            0,
            Title.Length,
            SpanTypes.ExclusiveExclusive);

        joinedSpannableString.SetSpan(
            TypefaceSpanFactory.CreateTypefaceSpan(messageFont),
            Title.Length,
            joinedText.Length,
            SpanTypes.ExclusiveExclusive);

        // Spannable buffer type keeps the text editable as spans for later span changes.
        _messageTextView.SetText(joinedSpannableString, TextView.BufferType.Spannable);
    }
}
