/*
 * Parameterless void delegate type that passes no data to its handlers.
 */
namespace FenvaRex.Mobile.iOS.Delegates
{
    public delegate void RootViewControllerChanged();
}
