/*
 * Request naming the user for whom a password reset code is generated and mailed.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.AuthenticationService.Contracts
{
    [DataContract]
    public class GeneratePasswordResetCodeAndSendMailRequest
    {
        [DataMember]
        public string UserName { get; set; }
    }
}
