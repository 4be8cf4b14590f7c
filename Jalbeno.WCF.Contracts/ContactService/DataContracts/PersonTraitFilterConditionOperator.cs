using System.Runtime.Serialization;

namespace Jalbeno.WCF.ContactService.Contracts.DataContracts
{
    /// <summary>
    /// How a trait value is compared with the value of a filter criteria.
    /// </summary>
    [DataContract]
    public enum PersonTraitFilterConditionOperator
    {
        [EnumMember]
        Equal = 0,

        [EnumMember]
        NotEqual = 1,

        [EnumMember]
        LessThan = 2,

        [EnumMember]
        LessThanOrEqual = 3,

        [EnumMember]
        GreaterThan = 4,

        [EnumMember]
        GreaterThanOrEqual = 5,

        [EnumMember]
        Contains = 6,
    }
}
