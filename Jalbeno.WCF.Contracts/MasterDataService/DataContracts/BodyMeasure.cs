/*
 * Carries one body measure over WCF, with its category sent as both id and name, and with separate
 * male and female sort positions and a gender filter.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.MasterDataService.Contracts.DataContracts
{
    [DataContract]
    public class BodyMeasure
    {

        [DataMember]
        public int BodyMeasureId { get; set; }

        [DataMember]
        public int BodyMeasureCategoryId { get; set; }

        [DataMember]
        public string BodyMeasureCategoryName { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public string Description { get; set; }

        [DataMember]
        public int SortMale { get; set; }

        [DataMember]
        public int SortFemale { get; set; }

        /// <summary>
        /// Sent by enum member name, so renaming a GenderFilter member breaks existing clients.
        /// </summary>
        [DataMember]
        public GenderFilter GenderFilter { get; set; }

        [DataMember]
        public int JalbenoBodyMeasure { get; set; }

        [DataMember]
        public int Module { get; set; }
        
    }
}
