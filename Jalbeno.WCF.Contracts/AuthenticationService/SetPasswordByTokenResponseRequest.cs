using System.Runtime.Serialization;

namespace Jalbeno.WCF.AuthenticationService.Contracts
{
    [DataContract]
    public class SetPasswordByTokenResponseRequest
    {
        /// <summary>
        /// The reset token from the link that was mailed to the user.
        /// </summary>
        [DataMember]
        public string Token { get; set; }

        [DataMember]
        public string Password { get; set; }
    }
}
