/*
 * Parameterless callback for when scrolling enters the settling state.
 */
namespace FenvaRex.Mobile.Droid.Delegates
{
    public delegate void OnScrollStateSettlingDelegate();
}
