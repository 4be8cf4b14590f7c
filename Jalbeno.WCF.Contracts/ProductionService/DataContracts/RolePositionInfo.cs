/*
 * Per-position timing for a role: preparation offset, preparation duration and clean-up, with an
 * optional makeup artist id, its description and notes.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ProductionService.Contracts.DataContracts
{
    [DataContract]
    public class RolePositionInfo
    {
        [DataMember]
        public int RolePositionInfoId { get; set; }

        [DataMember]
        public string GroupPositionDescription { get; set; }

        /// <summary>
        /// Offsets and durations are whole minutes as ints, so 90 means an hour and a half.
        /// </summary>
        [DataMember]
        public int PreparationStartOffsetMinutes { get; set; }

        [DataMember]
        public int PreparationDurationMinutes { get; set; }

        [DataMember]
        public int CleanUpMinutes { get; set; }

        [DataMember]
        public int? RoleMakeupArtistId { get; set; }

        [DataMember]
        public string RoleMakeupArtistDescription { get; set; }

        [DataMember]
        public string Notes { get; set; }
    }
}
