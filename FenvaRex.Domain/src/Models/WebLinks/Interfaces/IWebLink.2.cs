namespace FenvaRex.Domain.Models.WebLinks.Interfaces;

/// <summary>
/// A titled link. CanCreateUrl tells the UI whether the link may be opened.
/// </summary>
public interface IWebLink
{
    /// <summary>
    /// Web link title.
    /// </summary>
    string Title { get; }

    /// <summary>
    /// Web link URL.
    /// </summary>
    string Url { get; }

    /// <summary>
    /// Shows whether a web link can be clicked or not.
    /// </summary>
    bool CanCreateUrl { get; }
}
