/*
 * Holds a client account's activation state. The activation date arrives as a Unix-time number and
 * is also exposed as a DateTime.
 */
using System;
using System.Runtime.Serialization;

using Refit;

using SOLRIRO.FenvaRex.Core.Extensions;

namespace SOLRIRO.FenvaRex.Endpoints.ChasingReturns.DTO
{
    [DataContract]
    public class ActivationResponseDTO
    {
        [DataMember]
        public bool Active { get; set; }

        /// <summary>
        /// Maps the wire name ActivationDate onto the numeric property, leaving the DateTime name
        /// free for the computed view.
        /// </summary>
        [DataMember(Name = "ActivationDate"), AliasAs("ActivationDate")]
        public long ActivationDateInUnixTime { get; set; }
        /// <summary>
        /// Recomputed on every read and not a DataMember, so it is never serialized.
        /// </summary>
        public DateTime ActivationDate => ActivationDateInUnixTime.ToDateTime();

        [DataMember]
        public int ClientAccountId { get; set; }
    }
}
