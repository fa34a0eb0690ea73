/*
 * A banner view built from the CiBanner nib, with an icon, a message label that shows an optional
 * title above the message, and an optional side note label. Each public property is write-only.
 * Its setter stores a backing field and then pushes that field into the outlets, so the outlets
 * must already be connected; the constructors make sure of that by loading the nib first. Sizes
 * and margins come from CiBannerStyle, and colors come from the scheme for the current
 * BannerStyle. When a text style has bold, the text is parsed as HTML into attributed strings
 * instead of being set as plain text.
 */
using CGRect = CoreGraphics.CGRect;
using FenvaRex.Mobile.Core.Enums.UILibrary.Styles;
using FenvaRex.Mobile.Core.Schemes.Banners;
using FenvaRex.Mobile.iOS.Styles;
using Foundation;
using System;
using System.ComponentModel;
using System.Drawing;
using UIKit;

namespace FenvaRex.Mobile.iOS.UILibrary
{
  /// <summary>
  /// Registered under the name CiBanner so nibs and the Objective-C runtime can create it; that
  /// route comes in through the IntPtr constructor.
  /// </summary>
  [Register("CiBanner"), DesignTimeVisible(true)]
  public class CiBanner : CiViewBase
  {
    public static readonly UINib Nib = UINib.FromName("CiBanner", NSBundle.MainBundle);
    public static readonly NSString Key = new NSString("CiBanner");

    #region Backing Fields

    /// <summary>
    /// Holds the enum's default value until BannerStyle is set, so the SetColors call in XibLoad
    /// colors the banner with that default style's scheme.
    /// </summary>
    private BannerStyle _bannerStyle;
    private string _title;
    private string _message;
    /// <summary>
    /// Title, message and side note stay null until set. SetTextStyle and SetMessage turn null into
    /// empty text, and SetConstraints treats a null or whitespace side note as absent.
    /// </summary>
    private string _sideNote;
    /// <summary>
    /// Initialize sets this to "eye". It is read only by the default branch of
    /// SetDefaultIconIfNeeded, so Error, Warning and Success banners ignore it.
    /// </summary>
    private string _iconName;

    #endregion

    #region Outlets

    /// <summary>
    /// Outlets are connected when XibLoad loads the nib with this view as owner. Every setter and
    /// styling method below uses them without a null check.
    /// </summary>
    [Outlet]
    UIImageView BannerIcon { get; set; }

    [Outlet]
    NSLayoutConstraint BannerIconHeightConstraint { get; set; }

    [Outlet]
    NSLayoutConstraint BannerIconMarginToBottomConstraint { get; set; }

    [Outlet]
    NSLayoutConstraint BannerIconMarginToStartConstraint { get; set; }

    [Outlet]
    NSLayoutConstraint BannerIconMarginToTopConstraint { get; set; }

    [Outlet]
    NSLayoutConstraint BannerIconWidthConstraint { get; set; }

    [Outlet]
    UILabel BannerMessage { get; set; }

    [Outlet]
    NSLayoutConstraint BannerMessageMarginToBottomConstraint { get; set; }

    [Outlet]
    NSLayoutConstraint BannerMessageMarginToEndConstraint { get; set; }

    [Outlet]
    NSLayoutConstraint BannerMessageMarginToIconConstraint { get; set; }

    /// <summary>
    /// Set only by SetConstraintsWithSideNote, so its nib value stays in force until a side note
    /// that is not blank arrives.
    /// </summary>
    [Outlet]
    NSLayoutConstraint BannerMessageMarginToSideNoteConstraint { get; set; }

    [Outlet]
    NSLayoutConstraint BannerMessageMarginToTopConstraint { get; set; }

    [Outlet]
    UILabel BannerSideNote { get; set; }

    [Outlet]
    NSLayoutConstraint BannerSideNoteMarginToEndConstraint { get; set; }

    [Outlet]
    UIView Container { get; set; }

    #endregion

    #region Lifecycle

    /// <summary>
    /// Every constructor calls Initialize, so the nib is loaded whichever way the view is created.
    /// </summary>
    public CiBanner()
    {
      Initialize();
    }

    public CiBanner(RectangleF bounds) : base(bounds)
    {
      Initialize();
    }

    public CiBanner(IntPtr handle) : base(handle)
    {
      Initialize();
    }

    #endregion

    #region Properties

    /// <summary>
    /// Recolors through SetColors but leaves the icon as it is. Set BannerStyle before IconName,
    /// because the icon choice reads the style at the moment IconName is assigned.
    /// </summary>
    public BannerStyle BannerStyle
    {
      set
      {
        _bannerStyle = value;

        SetColors();
      }
    }

    /// <summary>
    /// Title and Message each rebuild the message label from both fields. For example, Title "Done"
    /// and Message "Saved" are joined by a newline as plain text, or by an HTML break tag when the
    /// message style has bold.
    /// </summary>
    public string Title
    {
      set
      {
        _title = value;
        SetMessage();
      }
    }

    public string Message
    {
      set
      {
        _message = value;
        SetMessage();
      }
    }

    /// <summary>
    /// Constraints are updated before the text. A side note that is not null or whitespace switches
    /// on the side-note spacing, while a blank one resets the default icon and message margins.
    /// </summary>
    public string SideNote
    {
      set
      {
        _sideNote = value;
        SetConstraints();
        SetSideNote();
      }
    }

    /// <summary>
    /// The image is chosen from the style already set. Error, Warning and Success each get a fixed
    /// bundled image and ignore this name, and any other style loads the named image. The
    /// constraints are then reapplied for the current side note.
    /// </summary>
    public string IconName
    {
      set
      {
        _iconName = value;

        SetDefaultIconIfNeeded();
        SetConstraints();
      }
    }

    /// <summary>
    /// Looked up afresh on every read, so it follows the latest _bannerStyle.
    /// </summary>
    private BannerScheme CurrentScheme { get => CiBannerStyle.BannerSchemeForStyle(_bannerStyle); }
    /// <summary>
    /// Style dimensions are cast to int, which drops any fraction: a style height of 23.7 would
    /// give a constraint of 23.
    /// </summary>
    private int IconHeight { get => (int)CiBannerStyle.IconStyle.Height; }
    private int IconWidth { get => (int)CiBannerStyle.IconStyle.Width; }
    private int IconToStartMargin { get => (int)CiBannerStyle.IconStyle.MarginToStart; }
    private int IconVerticalMinimumMargin { get => (int)CiBannerStyle.IconStyle.MarginToVerticalSides; }
    private int MessageVerticalMargin { get => (int)CiBannerStyle.MessageVerticalMargin; }
    private int MessageToIconMargin { get => (int)CiBannerStyle.MessageStyle.MarginToStart; }
    private int MessageToEndMargin { get => (int)CiBannerStyle.MessageStyle.MarginToEnd; }
    private int SideNoteToEndMargin { get => (int)CiBannerStyle.SideNoteStyle.MarginToEnd; }

    #endregion

    #region Methods, Private

    /// <summary>
    /// Reapplies only the text styling; colors and constraints keep their current values. In the
    /// plain case, SetTextStyle's colors replace the scheme colors that SetColors had set.
    /// </summary>
    public override void ApplyStyle(bool animate = false)
    {
      SetTextStyle();
    }

    /// <summary>
    /// XibLoad calls this after SetTextStyle, so for plain text the scheme's message and side-note
    /// colors win over the text style's colors.
    /// </summary>
    public override void SetColors()
    {
      Container.BackgroundColor = CurrentScheme.Background;
      BannerMessage.TextColor = CurrentScheme.MessageColor;
      BannerSideNote.TextColor = CurrentScheme.SideNoteColor;
    }

    /// <summary>
    /// Chooses the icon from the style, falling back to the stored icon name for any style the
    /// switch does not list.
    /// </summary>
    private void SetDefaultIconIfNeeded()
    {
      switch (_bannerStyle)
      {
        case BannerStyle.Error:
          BannerIcon.Image = UIImage.FromBundle("error");
          break;
        case BannerStyle.Warning:
          BannerIcon.Image = UIImage.FromBundle("warning");
          break;
        case BannerStyle.Success:
          BannerIcon.Image = UIImage.FromBundle("about");
          break;
        default:
          BannerIcon.Image = UIImage.FromBundle(_iconName);
          break;
      }
    }

    /// <summary>
    /// The icon size is always reset. With a side note, only the side-note constraints change, and
    /// every other margin keeps the value it last got from XibLoad or SetDefaultConstraints.
    /// </summary>
    private void SetConstraints()
    {
      BannerIconWidthConstraint.Constant = IconWidth;
      BannerIconHeightConstraint.Constant = IconHeight;

      if (!string.IsNullOrWhiteSpace(_sideNote))
      {
        SetConstraintsWithSideNote();
        return;
      }

      SetDefaultConstraints();
    }

    /// <summary>
    /// Restores the same margins XibLoad applies: equal top and bottom margins for the icon, and
    /// equal top and bottom margins for the message.
    /// </summary>
    private void SetDefaultConstraints()
    {
      BannerIconMarginToTopConstraint.Constant = IconVerticalMinimumMargin;
      BannerIconMarginToBottomConstraint.Constant = IconVerticalMinimumMargin;
      BannerIconMarginToStartConstraint.Constant = IconToStartMargin;

      BannerMessageMarginToTopConstraint.Constant = MessageVerticalMargin;
      BannerMessageMarginToBottomConstraint.Constant = MessageVerticalMargin;
      BannerMessageMarginToIconConstraint.Constant = MessageToIconMargin;
      BannerMessageMarginToEndConstraint.Constant = MessageToEndMargin;
    }

    private void SetConstraintsWithSideNote()
    {
      BannerSideNoteMarginToEndConstraint.Constant = SideNoteToEndMargin;

      // The gap between the message and the side note reuses the message-to-icon margin.
      BannerMessageMarginToSideNoteConstraint.Constant = MessageToIconMargin;
    }

    /// <summary>
    /// Runs from XibLoad and ApplyStyle, and from SetMessage or SetSideNote when their style has bold.
    /// </summary>
    private void SetTextStyle()
    {
      // A title that is not blank is joined to the message with an HTML break, and a null message
      // counts as empty. Every "font>" is then replaced by "b>", so a span wrapped in font tags is
      // wrapped in bold tags before parsing.
      if (CiBannerStyle.MessageStyle.HasBold)
      {
        string haveBoldTags = (string.IsNullOrWhiteSpace(_title) ? "" : _title + "<br>") + (_message ?? string.Empty);
        haveBoldTags = System.Text.RegularExpressions.Regex.Replace(haveBoldTags, "font>","b>");

        NSError err = null;
        // The joined string is parsed as UTF-8 HTML, and err receives any parsing error.
        var attributedMsg = new NSMutableAttributedString(new NSAttributedString(haveBoldTags, new NSAttributedStringDocumentAttributes()
        {
          DocumentType = NSDocumentType.HTML,
          StringEncoding = NSStringEncoding.UTF8
        }, ref err));
        // The range uses the parsed length, not the source length. A bold-tagged "Now" is ten
        // characters of source but three of text, so the style's font and color cover exactly the
        // visible text.
        attributedMsg.AddAttributes(new UIStringAttributes() { ForegroundColor = CiBannerStyle.MessageStyle.Color, Font = CiBannerStyle.MessageStyle.Font }, new NSRange(0, attributedMsg.Length));

        // SetMessage rebuilds this attributed text when the title or message changes.
        BannerMessage.AttributedText = attributedMsg;
      }
      else
      {
        // The plain branch styles the label itself; SetMessage assigns the text separately.
        BannerMessage.Font = CiBannerStyle.MessageStyle.Font;
        BannerMessage.TextColor = CiBannerStyle.MessageStyle.Color;
        BannerMessage.TextAlignment = CiBannerStyle.MessageStyle.Alignment;
      }

      // The side note follows the same path as the message but has no title; a null side note
      // becomes empty text.
      if (CiBannerStyle.SideNoteStyle.HasBold)
      {
        string haveBoldTags = _sideNote ?? string.Empty;
        haveBoldTags = System.Text.RegularExpressions.Regex.Replace(haveBoldTags, "font>","b>");

        NSError err = null;
        var attributedMsg = new NSMutableAttributedString(new NSAttributedString(haveBoldTags, new NSAttributedStringDocumentAttributes()
        {
          DocumentType = NSDocumentType.HTML,
          StringEncoding = NSStringEncoding.UTF8
        }, ref err));
        attributedMsg.AddAttributes(new UIStringAttributes() { ForegroundColor = CiBannerStyle.SideNoteStyle.Color, Font = CiBannerStyle.SideNoteStyle.Font }, new NSRange(0, attributedMsg.Length));

        BannerSideNote.AttributedText = attributedMsg;
      }
      else
      {
        BannerSideNote.Font = CiBannerStyle.SideNoteStyle.Font;
        BannerSideNote.TextColor = CiBannerStyle.SideNoteStyle.Color;
        BannerSideNote.TextAlignment = CiBannerStyle.SideNoteStyle.Alignment;
      }
    }

    /// <summary>
    /// With bold, SetTextStyle rebuilds both labels, so the message's attributed text is
    /// regenerated too. Otherwise the side note text is assigned directly.
    /// </summary>
    private void SetSideNote()
    {
      if (CiBannerStyle.SideNoteStyle.HasBold)
      {
        SetTextStyle();
        return;
      }

      BannerSideNote.Text = _sideNote;
    }

    /// <summary>
    /// Plain text joins title and message with a newline. A blank title is dropped along with its
    /// break, and a null message adds nothing, so Title null and Message "Saved" show just "Saved".
    /// </summary>
    private void SetMessage()
    {
      if (CiBannerStyle.MessageStyle.HasBold)
      {
        SetTextStyle();
        return;
      }

      BannerMessage.Text = (string.IsNullOrWhiteSpace(_title) ? "" : _title + "\n") + _message;
    }

    /// <summary>
    /// The nib must load before anything touches the outlets. XibLoad sets no icon image, so the
    /// icon stays as the nib has it until IconName is assigned.
    /// </summary>
    private void Initialize()
    {
      XibLoad();

      _iconName = "eye";
    }

    private void XibLoad()
    {
      // Loading with this view as owner connects the outlets. The nib's first top-level object
      // becomes ContentView and is given the Container's frame.
      var contents = NSBundle.MainBundle.LoadNib("CiBanner", this, null);
      ContentView = contents.GetItem<UIView>(0);
      ContentView.Frame = Container.Frame;
      ContentView.Layer.Frame = Container.Layer.Frame;

      // Text style, colors and default margins are applied once here, matching what SetConstraints
      // produces for a banner with no side note.
      SetTextStyle();
      SetColors();

      BannerIconWidthConstraint.Constant = IconWidth;
      BannerIconHeightConstraint.Constant = IconHeight;

      BannerIconMarginToTopConstraint.Constant = IconVerticalMinimumMargin;
      BannerIconMarginToStartConstraint.Constant = IconToStartMargin;
      BannerIconMarginToBottomConstraint.Constant = IconVerticalMinimumMargin;

      BannerMessageMarginToTopConstraint.Constant = MessageVerticalMargin;
      BannerMessageMarginToIconConstraint.Constant = MessageToIconMargin;
      BannerMessageMarginToEndConstraint.Constant = MessageToEndMargin;
      BannerMessageMarginToBottomConstraint.Constant = MessageVerticalMargin;
    }

    /// <summary>
    /// Disposes each connected outlet and nulls it; the null checks make a second call do nothing.
    /// </summary>
    private void ReleaseDesignerOutlets()
    {
      if (BannerIcon != null)
      {
        BannerIcon.Dispose();
        BannerIcon = null;
      }

      if (BannerIconHeightConstraint != null)
      {
        BannerIconHeightConstraint.Dispose();
        BannerIconHeightConstraint = null;
      }

      if (BannerIconMarginToBottomConstraint != null)
      {
        BannerIconMarginToBottomConstraint.Dispose();
        BannerIconMarginToBottomConstraint = null;
      }

      if (BannerIconMarginToStartConstraint != null)
      {
        BannerIconMarginToStartConstraint.Dispose();
        BannerIconMarginToStartConstraint = null;
      }

      if (BannerIconMarginToTopConstraint != null)
      {
        BannerIconMarginToTopConstraint.Dispose();
        BannerIconMarginToTopConstraint = null;
      }

      if (BannerIconWidthConstraint != null)
      {
        BannerIconWidthConstraint.Dispose();
        BannerIconWidthConstraint = null;
      }

      if (BannerMessage != null)
      {
        BannerMessage.Dispose();
        BannerMessage = null;
      }

      if (BannerMessageMarginToBottomConstraint != null)
      {
        BannerMessageMarginToBottomConstraint.Dispose();
        BannerMessageMarginToBottomConstraint = null;
      }

      if (BannerMessageMarginToEndConstraint != null)
      {
        BannerMessageMarginToEndConstraint.Dispose();
        BannerMessageMarginToEndConstraint = null;
      }

      if (BannerMessageMarginToIconConstraint != null)
      {
        BannerMessageMarginToIconConstraint.Dispose();
        BannerMessageMarginToIconConstraint = null;
      }

      if (BannerMessageMarginToSideNoteConstraint != null)
      {
        BannerMessageMarginToSideNoteConstraint.Dispose();
        BannerMessageMarginToSideNoteConstraint = null;
      }

      if (BannerMessageMarginToTopConstraint != null)
      {
        BannerMessageMarginToTopConstraint.Dispose();
        BannerMessageMarginToTopConstraint = null;
      }

      if (BannerSideNote != null)
      {
        BannerSideNote.Dispose();
        BannerSideNote = null;
      }

      if (BannerSideNoteMarginToEndConstraint != null)
      {
        BannerSideNoteMarginToEndConstraint.Dispose();
        BannerSideNoteMarginToEndConstraint = null;
      }

      if (Container != null)
      {
        Container.Dispose();
        Container = null;
      }
    }

    #endregion

  }
}
