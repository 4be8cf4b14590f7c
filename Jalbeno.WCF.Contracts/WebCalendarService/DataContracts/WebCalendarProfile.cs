/*
 * Base calendar profile; WebCalendarProfileDataProviderId is a string, like
 * WebCalendarProfileDataProvider.Id.
 */
using System;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.WebCalendarService.Contracts.DataContracts
{
    [DataContract]
    [KnownType(typeof(PersonalAppointmentsWebCalendarProfile))]
    public class WebCalendarProfile
    {
        [DataMember]
        public Guid Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public string WebCalendarProfileDataProviderId { get; set; }
    }
}
