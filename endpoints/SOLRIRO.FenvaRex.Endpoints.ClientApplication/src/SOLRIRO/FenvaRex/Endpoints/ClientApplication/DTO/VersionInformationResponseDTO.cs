/*
 * Carries the version-check reply: the minimum required version, the latest version and an upgrade
 * address, all as strings.
 */
using System.Runtime.Serialization;

namespace SOLRIRO.FenvaRex.Endpoints.ClientApplication.DTO
{
    [DataContract]
    public class VersionInformationResponseDTO
    {
        [DataMember]
        public string MinimumRequiredVersion { get; set; }

        [DataMember]
        public string LatestVersion { get; set; }

        [DataMember]
        public string UpgradeUrl { get; set; }
    }
}
