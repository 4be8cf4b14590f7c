/*
 * A year paired with a zero-based Month, exchanged as a WCF data contract.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.Common.Contracts
{
    [DataContract]
    public class YearMonth
    {
        [DataMember]
        public int Year { get; set; }

        [DataMember]
        public Month Month { get; set; }
    }
}
