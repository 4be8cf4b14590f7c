/*
 * A data provider's string id and name, as GetPersonalWebCalendarProfileDataProviders lists them.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.WebCalendarService.Contracts.DataContracts
{
    [DataContract]
    public class WebCalendarProfileDataProvider
    {
        [DataMember]
        public string Id { get; set; }

        [DataMember]
        public string Name { get; set; }
    }
}
