using System.Runtime.Serialization;

namespace Jalbeno.WCF.AuthenticationService.Contracts.DataContracts
{
    [DataContract]
    public class JsonWebToken
    {
        [DataMember]
        public string AccessToken { get; set; }

        /// <summary>
        /// Expiry of the access token in Unix seconds (UTC).
        /// </summary>
        [DataMember]
        public long Expires { get; set; }
    }
}
