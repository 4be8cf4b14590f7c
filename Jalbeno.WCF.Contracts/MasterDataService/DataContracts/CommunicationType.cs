using System.Runtime.Serialization;

namespace Jalbeno.WCF.MasterDataService.Contracts.DataContracts
{
    [DataContract]
    public class CommunicationType
    {
        /// <summary>
        /// Medium is already documented on its property; IsDefault and IsCommercial are independent
        /// flags.
        /// </summary>
        [DataMember]
        public int CommunicationTypeId { get; set; }

        [DataMember]
        public string Name { get; set; }

        [DataMember]
        public bool IsDefault { get; set; }
        
        /// <summary>
        /// Reordering members does not break clients, but renaming one does, since DataContract
        /// matches by name.
        /// </summary>
        [DataMember]
        public bool IsCommercial { get; set; }

        /// <summary>
        /// 0: Phone, 10: Mobile phone, 20: Fax, 50: Email, 60: Url
        /// </summary>
        [DataMember]
        public CommunicationMedium Medium { get; set; }

    }

}
