/*
 * Describes the FX market that converts one currency id to another, with its current bid and
 * offer.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response
{
    [DataContract]
    public class ConversionRateFxMarketDTO
    {
        [DataMember]
        public int FromCurrencyId
        {
            get;
            set;
        }

        [DataMember]
        public int ToCurrencyId
        {
            get;
            set;
        }

        [DataMember]
        public int MarketId
        {
            get;
            set;
        }

        /// <summary>
        /// Nullable, so a missing price stays null instead of reading as zero; the same applies to
        /// Offer.
        /// </summary>
        [DataMember]
        public decimal? Bid
        {
            get;
            set;
        }

        [DataMember]
        public decimal? Offer
        {
            get;
            set;
        }
    }
}
