/*
 * A season, with its id, its name and its Period.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.Common.Contracts.DataContracts
{
    [DataContract]
    public class Season
    {
        [DataMember]
        public int SeasonId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public Period Period { get; set; }
    }
}
