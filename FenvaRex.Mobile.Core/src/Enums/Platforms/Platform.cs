/*
 * The two platforms; iOS has value zero and so is the default.
 */
namespace FenvaRex.Mobile.Core.Enums.Platforms
{
    public enum Platform
    {
        iOS,
        Android
    }
}
