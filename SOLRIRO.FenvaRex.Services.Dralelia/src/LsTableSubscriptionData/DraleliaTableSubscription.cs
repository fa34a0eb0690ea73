using Dralelia.DotNetStandard.Client;

namespace SOLRIRO.FenvaRex.Services.Dralelia.LsTableSubscriptionData
{
    /// <summary>
    /// A table's client-side state: the communication port it is bound to and the key of its active
    /// subscription.
    /// </summary>
    public class DraleliaTableSubscription
    {
        public int AssignedCommunicationPortId { get; set; } = Constants.SubscriptionConstants.CommunicationPortNotAssigned;

        public SubscribedTableKey ActiveSubscription { get; set; }

        public void RemoveActiveSubscription()
        {
            ActiveSubscription = null;
        }

        /// <summary>
        /// Forgets the table's port and active subscription: the table is no longer bound to a session.
        /// </summary>
        public void Invalidate()
        {
            AssignedCommunicationPortId = Constants.SubscriptionConstants.CommunicationPortNotAssigned;
            RemoveActiveSubscription();
        }
    }
}
