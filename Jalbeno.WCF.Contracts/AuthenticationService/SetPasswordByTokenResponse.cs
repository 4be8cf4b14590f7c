/*
 * Reply to setting a password by token, made of a success flag and a message.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.AuthenticationService.Contracts
{
    [DataContract]
    public class SetPasswordByTokenResponse
    {
        [DataMember]
        public bool Success { get; set; }

        [DataMember]
        public string Message { get; set; }
    }
}
