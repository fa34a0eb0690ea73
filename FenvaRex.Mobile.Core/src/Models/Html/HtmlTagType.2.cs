namespace FenvaRex.Mobile.Core.Models.Html;

/// <summary>
/// The kinds of HTML tags the formatted text handles.
/// </summary>
public enum HtmlTagType
{
    Bold,
    Font,
    Link,
    Underline
}
