/*
 * Column key for the department schedule, holding either an activity or only a period. The
 * overridden Equals and GetHashCode let columns be compared and hashed by value.
 */
using Jalbeno.WCF.Common.Contracts.DataContracts;
using System;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts
{
    /// <summary>An activity column, or a period column without activity; equal by activity id, else by period.</summary>
    [DataContract]
    public class ActivityOrPeriodColumn
    {
        [DataMember]
        public Activity Activity { get; set; }

        [DataMember]
        public Period Period { get; set; }

        public override bool Equals(object obj)
        {
            if (!(obj is ActivityOrPeriodColumn other))
                return false;
            // An activity column never equals a period-only column, even when both cover the same
            // period.
            if (Activity != null || other.Activity != null)
                return Activity != null && other.Activity != null && Activity.ActivityId == other.Activity.ActivityId;
            // With no activity on either side, the period bounds decide: two null periods count as
            // equal, but a null period and a set period do not.
            return Period?.Start == other.Period?.Start && Period?.End == other.Period?.End;
        }

        public override int GetHashCode()
        {
            // Consistent with Equals: activity columns hash by id alone, so ActivityId 7 hashes to
            // 7 whatever the period.
            return Activity != null ? Activity.ActivityId : HashCode.Combine(Period?.Start, Period?.End);
        }
    }
}
