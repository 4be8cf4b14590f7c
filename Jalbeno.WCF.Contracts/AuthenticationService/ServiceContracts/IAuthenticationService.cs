/*
 * WCF service contract for sign-in and passwords. A user name and password, or the public user,
 * are exchanged for a JsonWebToken, and IsPublicUserEnabled tells whether the public user path is
 * open. The remaining operations change a password, mail a reset token, or set a new password by
 * token.
 */
using Jalbeno.WCF.AuthenticationService.Contracts.DataContracts;
using System.ServiceModel;

namespace Jalbeno.WCF.AuthenticationService.Contracts.ServiceContracts
{
    [ServiceContract]
    public interface IAuthenticationService
    {
        [OperationContract]
        JsonWebToken Authenticate(string userName, string password);

        [OperationContract]
        bool IsPublicUserEnabled();

        [OperationContract]
        JsonWebToken AuthenticatePublicUser();

        [OperationContract]
        bool ChangePassword(string userLogonName, string oldPassword, string newPassword);

        [OperationContract]
        GeneratePasswordResetCodeAndSendMailResponse GeneratePasswordResetTokenAndSendMail(GeneratePasswordResetCodeAndSendMailRequest request);

        [OperationContract]
        SetPasswordByTokenResponse SetPasswordByToken(SetPasswordByTokenResponseRequest request);
    }
}
