/*
 * Only Publish exists, and as value 0 it is also the default.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.WebCalendarService.Contracts.DataContracts
{
    [DataContract]
    public enum CalendarMethod
    {
        [EnumMember]
        Publish = 0
    }
}
