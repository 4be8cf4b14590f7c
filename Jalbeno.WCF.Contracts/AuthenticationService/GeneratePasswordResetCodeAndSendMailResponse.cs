/*
 * Reply to the reset request, reporting only whether it succeeded.
 */
using System.Runtime.Serialization;

namespace Jalbeno.WCF.AuthenticationService.Contracts
{
    [DataContract]
    public class GeneratePasswordResetCodeAndSendMailResponse
    {
        [DataMember]
        public bool Success { get; set; }
    }
}
