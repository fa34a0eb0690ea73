/*
 * The kinds of subscription change. The members have the implicit values 0, 1 and 2.
 */
namespace SOLRIRO.FenvaRex.Services.Dralelia.Enums
{
    public enum SubscriptionActionType
    {
        Add,
        Remove,
        RemoveAll
    }
}
