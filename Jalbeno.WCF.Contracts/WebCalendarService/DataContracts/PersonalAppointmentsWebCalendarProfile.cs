/*
 * The one subtype WebCalendarProfile lists as known; it adds a Settings object, which may be null.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.WebCalendarService.Contracts.DataContracts
{
    [DataContract]
    public class PersonalAppointmentsWebCalendarProfile : WebCalendarProfile
    {
        [DataMember]
        public PersonalAppointmentsWebCalendarSettings Settings { get; set; }
    }
}
