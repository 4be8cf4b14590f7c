/*
 * Settings for a personal appointments calendar: four include flags and a window of days into the
 * past and the future.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.WebCalendarService.Contracts.DataContracts
{
    /// <summary>New settings include every kind of appointment from 90 days back to 730 days ahead.</summary>
    [DataContract]
    public class PersonalAppointmentsWebCalendarSettings
    {
        [DataMember]
        public bool IncludeCastAppointments { get; set; } = true;

        [DataMember]
        public bool IncludeDutyRosterAppointments { get; set; } = true;

        [DataMember]
        public bool IncludeAbsenceAppointments { get; set; } = true;

        [DataMember]
        public bool IncludeTravelAppointments { get; set; } = true;

        /// <summary>
        /// DataContractSerializer runs no constructors or initializers, so a received object that
        /// lacks this element holds 0, not 90; the other defaults behave the same way.
        /// </summary>
        [DataMember]
        public int DaysOffsetInPast { get; set; } = 90;

        [DataMember]
        public int DaysOffsetInFuture { get; set; } = 730;
    }
}
