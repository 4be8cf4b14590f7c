/*
 * A production with titles, identifier, author, director and an optional premiere date, plus its
 * Role array and time-flow parts.
 */
using System;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ProductionService.Contracts.DataContracts
{
    [DataContract]
    public class Production
    {
        [DataMember]
        public int ProductionId { get; set; }

        [DataMember]
        public string Title { get; set; }

        [DataMember]
        public string OriginalTitle { get; set; }

        [DataMember]
        public string Identifier { get; set; }

        [DataMember]
        public string Author { get; set; }

        [DataMember]
        public string Director { get; set; }

        [DataMember]
        public DateTime? PremiereDate { get; set; }

        /// <summary>
        /// Each Role also repeats ProductionId and ProductionTitle, so a role can be read apart
        /// from its Production.
        /// </summary>
        [DataMember]
        public Role[] Roles { get; set; }

        [DataMember]
        public ProductionTimeFlowPart[] ProductionTimeFlow { get; set; }
    }
}
