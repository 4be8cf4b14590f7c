using System.Runtime.Serialization;

namespace Jalbeno.WCF.Common.Contracts.DataContracts
{
    /// <summary>
    /// How the string value of a field is read.
    /// </summary>
    [DataContract]
    public enum FieldDataType
    {
        [EnumMember]
        Text = 0,

        [EnumMember]
        Int = 1,

        [EnumMember]
        Decimal = 2,

        [EnumMember]
        Date = 3,

        [EnumMember]
        Bool = 4,
    }
}
