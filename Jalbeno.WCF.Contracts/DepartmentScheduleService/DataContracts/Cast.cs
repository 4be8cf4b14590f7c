/*
 * One cast as sent over WCF, grouped in CellData and returned by GetCast; IsReadOnly travels with
 * each entry.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts
{
    [DataContract]
    public class Cast
    {
        [DataMember]
        public int CastId { get; set; }

        [DataMember]
        public string RoleName { get; set; }

        [DataMember]
        public bool IsReadOnly { get; set; }
    }
}
