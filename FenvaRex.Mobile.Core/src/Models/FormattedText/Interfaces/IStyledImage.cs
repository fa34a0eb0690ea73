/*
 * Extends the shared styled text contract with an image name.
 */
namespace FenvaRex.Mobile.Core.Models.FormattedText.Interfaces;

public interface IStyledImage : IStyledTextBase
{
    string ImageName { get; }
}
