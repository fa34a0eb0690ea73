/*
 * A fragment base that also exposes the id of its toolbar.
 */
namespace FenvaRex.Mobile.Droid.Fragments.Base
{
    public interface IToolbarFragmentBase: FenvaRex.Mobile.Droid.Fragments.Base.IFragmentBase
    {
        int ToolbarId { get;}
    }
}
