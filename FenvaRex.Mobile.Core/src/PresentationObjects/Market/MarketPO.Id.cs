namespace FenvaRex.Mobile.Core.PresentationObjects.Market
{
    public partial class MarketPO
    {
        private int? _assignedId;

        /// <summary>
        /// A market PO built without its market (a confirmation's) is given its market's id; one
        /// built from a market reports that market's id until an id is given.
        /// </summary>
        int IMarketPO.Id
        {
            get => _assignedId ?? Id;
            set => _assignedId = value;
        }
    }
}
