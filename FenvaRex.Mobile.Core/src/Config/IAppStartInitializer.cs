/*
 * Exposes a single Initialize call for start-up setup.
 */
namespace FenvaRex.Mobile.Core.Config
{
    public interface IAppStartInitializer
    {
        void Initialize();
    }
}
