/*
 * Kinds of push message: OpedDirect, CloudPage or Other.
 */
namespace FenvaRex.Mobile.Droid.Salesforce
{
    public enum PushType
    {
        OpedDirect,
        CloudPage,
        Other
    }
}
