/*
 * Wraps a Cast array; the serializer keeps null distinct from an empty array.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.DepartmentScheduleService.Contracts.DataContracts
{
    [DataContract]
    public class CellData
    {
        [DataMember]
        public Cast[] Casts { get; set; }
    }
}
