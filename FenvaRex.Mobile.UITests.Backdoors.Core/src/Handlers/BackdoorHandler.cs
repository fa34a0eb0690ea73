/*
 * A static class with no members, so it can't be instantiated or inherited.
 */
namespace FenvaRex.Mobile.UITests.Backdoors.Common.Handlers
{
    public static class BackdoorHandler
    {
    }
}
