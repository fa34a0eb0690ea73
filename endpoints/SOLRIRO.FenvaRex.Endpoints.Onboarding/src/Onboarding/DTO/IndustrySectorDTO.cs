/*
 * Industry-sector and occupancy-type lookup entries, each only the shared Id and Name pair.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.Onboarding.DTO
{
    [DataContract]
    public class IndustrySectorDTO : EntryBaseDTO { }

    [DataContract]
    public class OccupancyTypeDTO : EntryBaseDTO { }
}
