using System.Runtime.Serialization;

namespace Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts
{
    /// <summary>Contract row of the schedule; equal by ContractId, as the schedule's dictionary keys are matched by value.</summary>
    [DataContract]
    public class ContractData
    {
        [DataMember]
        public int ContractId { get; set; }

        [DataMember]
        public string PersonName { get; set; }

        [DataMember]
        public WorkArea WorkArea { get; set; }

        public override bool Equals(object obj)
        {
            return obj is ContractData other && ContractId == other.ContractId;
        }

        public override int GetHashCode()
        {
            return ContractId;
        }
    }
}
