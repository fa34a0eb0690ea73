/*
 * Exposes a float content height to callers that size around it.
 */
namespace FenvaRex.Mobile.iOS.UILibrary.Interfaces
{
    public interface IContentSize
    {
        float ContentHeight { get; }
    }
}
