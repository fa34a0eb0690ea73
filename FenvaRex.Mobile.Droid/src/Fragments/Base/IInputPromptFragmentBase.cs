/*
 * Lets an input prompt fragment hide the soft keyboard.
 */
namespace FenvaRex.Mobile.Droid.Fragments.Base
{
    public interface IInputPromptFragmentBase
    {
        void HideSoftKeyboard();
    }
}
