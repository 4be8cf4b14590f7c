using System.Runtime.Serialization;

namespace Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts
{
    /// <summary>Formula of the schedule; equal by Id, as the schedule's dictionary keys are matched by value.</summary>
    [DataContract]
    public class Formula
    {
        [DataMember]
        public int Id { get; set; }

        [DataMember]
        public string Name { get; set; }

        public override bool Equals(object obj)
        {
            return obj is Formula other && Id == other.Id;
        }

        public override int GetHashCode()
        {
            return Id;
        }
    }
}
