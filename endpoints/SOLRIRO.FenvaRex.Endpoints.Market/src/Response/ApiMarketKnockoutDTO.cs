/*
 * Knockout settings for a market. Each enum-typed unit is stored in a private int field that
 * carries the data member attribute under the public property's name. As a result the payload
 * holds a plain number, and the public enum property is only a typed view over that field.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Market.DTO.Response
{
    [DataContract]
    public class ApiMarketKnockoutDTO
    {
        [DataMember]
        public string BullBear
        {
            get;
            set;
        }

        [DataMember]
        public decimal? KnockoutIncrement
        {
            get;
            set;
        }

        /// <summary>
        /// The explicit Name keeps the serialized key equal to the public property's name even
        /// though the private field is what gets serialized.
        /// </summary>
        [DataMember(Name="KnockoutIncrementUnits")]
        private int _knockoutIncrementUnits;
        public Enums.KnockoutDistanceUnits KnockoutIncrementUnits
        {
            // The cast does not check the value, so an integer with no matching enum member comes
            // back as an unnamed enum value.
            get { return (Enums.KnockoutDistanceUnits)_knockoutIncrementUnits; }
            set { _knockoutIncrementUnits = (int)value; }
        }

        [DataMember]
        public int KnockoutLevels
        {
            get;
            set;
        }

        [DataMember]
        public decimal? KnockoutMinDistance
        {
            get;
            set;
        }

        [DataMember(Name="KnockoutMinDistanceUnits")]
        private int _knockoutMinDistanceUnits;
        public Enums.KnockoutDistanceUnits KnockoutMinDistanceUnits
        {
            get { return (Enums.KnockoutDistanceUnits)_knockoutMinDistanceUnits; }
            set { _knockoutMinDistanceUnits = (int)value; }
        }

        [DataMember]
        public int PairedMarket
        {
            get;
            set;
        }
    }
}
