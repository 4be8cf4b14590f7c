/*
 * Month enum sent as a WCF data contract. Every member carries EnumMember, so the serializer
 * writes members by name, and renaming one changes what goes over the wire. Example: DateTime
 * month 3 gives (Month)2, which is March.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.Common.Contracts
{
    /// <summary>
    /// Zero-based: January is 0, so a DateTime month converts as (Month)(month - 1).
    /// </summary>
    [DataContract]
    public enum Month
    {
        [EnumMember]
        January = 0,

        [EnumMember]
        February = 1,

        [EnumMember]
        March = 2,

        [EnumMember]
        April = 3,

        [EnumMember]
        May = 4,

        [EnumMember]
        June = 5,

        [EnumMember]
        July = 6,

        [EnumMember]
        August = 7,

        [EnumMember]
        September = 8,

        [EnumMember]
        October = 9,

        [EnumMember]
        November = 10,

        [EnumMember]
        December = 11,
    }
}
