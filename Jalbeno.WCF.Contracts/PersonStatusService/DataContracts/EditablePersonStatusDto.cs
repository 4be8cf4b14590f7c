/*
 * A person status as IPersonStatusService reads, validates, saves and deletes it; it reuses
 * PersonStatusStatus from the department schedule contracts and ValidationInfoDTO from the duty
 * roster contracts.
 */
using Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts;
using Jalbeno.WCF.DutyRosterService.Contracts.DataContracts;
using System;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.PersonStatusService.Contracts.DataContracts
{
    [DataContract]
    public class EditablePersonStatusDto
    {
        [DataMember]
        public int PersonStatusId { get; set; }

        [DataMember]
        public int PersonId { get; set; }

        [DataMember]
        public int ShiftTypeId { get; set; }

        [DataMember]
        public string ShiftTypeName { get; set; }

        [DataMember]
        public DateTime StartDate { get; set; }

        /// <summary>
        /// Each date is paired with an optional time of day; a TimeSpan is sent as an xsd duration,
        /// so 08:30 travels as PT8H30M.
        /// </summary>
        [DataMember]
        public TimeSpan? StartTime { get; set; }

        [DataMember]
        public DateTime EndDate { get; set; }

        [DataMember]
        public TimeSpan? EndTime { get; set; }

        [DataMember]
        public string Note { get; set; }

        [DataMember]
        public PersonStatusStatus StatusStatus { get; set; }

        [DataMember]
        public string StatusName { get; set; }

        [DataMember]
        public bool IsEditable { get; set; }

        [DataMember]
        public ValidationInfoDTO[] ValidationInfos { get; set; }
    }
}
