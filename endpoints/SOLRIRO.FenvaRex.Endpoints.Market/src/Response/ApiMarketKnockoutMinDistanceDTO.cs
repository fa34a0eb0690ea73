/*
 * Holds only the minimum knockout distance and its units. The units are kept as an int field that
 * serializes under the property name and is cast to the enum on access.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response
{
    [DataContract]
    public class ApiMarketKnockoutMinDistanceDTO
    {
        [DataMember]
        public decimal? KnockoutMinDistance
        {
            get;
            set;
        }

        [DataMember(Name="KnockoutMinDistanceUnits")]
        private int _knockoutMinDistanceUnits;
        /// <summary>
        /// Getter and setter cast between the enum and the stored int, so both views always agree.
        /// </summary>
        public Enums.KnockoutDistanceUnits KnockoutMinDistanceUnits
        {
            get { return (Enums.KnockoutDistanceUnits)_knockoutMinDistanceUnits; }
            set { _knockoutMinDistanceUnits = (int)value; }
        }
    }
}
