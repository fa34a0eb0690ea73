/*
 * Supplies the layout id used for full-screen actions.
 */
namespace FenvaRex.Mobile.Droid.Interfaces
{
    public interface IFullscreenActionLayoutProvider
    {
        int FullscreenActionLayoutId { get; }
    }
}
