namespace SOLRIRO.FenvaRex.Services.Dralelia
{
    /// <summary>
    /// One communication port during a run of queued subscriptions: a free port gives one
    /// subscribing slot per batch.
    /// </summary>
    public class CommunicationInformation
    {
        private bool _slotReserved;

        public int PortID { get; set; }

        public CommunicationState CommunicationStatePreassignment { get; set; }

        public bool TryToReserveSubscribingSlot(int portId)
        {
            if (portId != PortID || _slotReserved || CommunicationStatePreassignment != CommunicationState.Free)
            {
                return false;
            }

            _slotReserved = true;
            return true;
        }

        public void AllowToResetSubscribingSlot()
        {
            _slotReserved = false;
        }
    }
}
