/*
 * One person in a role's basic cast: person and category each given as id plus name, understudy
 * and group positions, an optional start and end date, a secrecy flag and a note.
 */
using System;
using System.Runtime.Serialization;

namespace Jalbeno.WCF.ProductionService.Contracts.DataContracts
{
    [DataContract]
    public class BasicCast
    {
        [DataMember]
        public int PersonId { get; set; }

        [DataMember]
        public string PersonKeyName { get; set; }

        [DataMember]
        public int BasicCastCategoryId { get; set; }

        [DataMember]
        public string BasicCastCategoryName { get; set; }

        [DataMember]
        public int UnderstudyPosition { get; set; }

        [DataMember]
        public int GroupPosition { get; set; }

        /// <summary>
        /// Both dates are nullable, so either end of the range may be absent.
        /// </summary>
        [DataMember]
        public DateTime? StartDate { get; set; }

        [DataMember]
        public DateTime? EndDate { get; set; }

        [DataMember]
        public bool IsSecret { get; set; }

        [DataMember]
        public string Note { get; set; }
    }
}
