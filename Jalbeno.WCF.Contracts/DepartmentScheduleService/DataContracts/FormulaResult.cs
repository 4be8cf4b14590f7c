/*
 * Carries a single result value, always as a string on the wire.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts
{
    [DataContract]
    public class FormulaResult
    {
        [DataMember]
        public string Value { get; set; }
    }
}
