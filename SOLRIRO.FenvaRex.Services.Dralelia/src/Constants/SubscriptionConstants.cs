namespace SOLRIRO.FenvaRex.Services.Dralelia.Constants
{
    public static class SubscriptionConstants
    {
        /// <summary>
        /// Prepended to item names when subscription items are built.
        /// </summary>
        public const string ItemNamePrefix = "ID";

        /// <summary>
        /// Port id of a table not yet bound to a communication port.
        /// </summary>
        public const int CommunicationPortNotAssigned = -1;
    }
}
