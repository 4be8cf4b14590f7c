// Stand-in for the product's WCF data service: in memory, loaded from SeedData.
using System.Security.Cryptography;
using Jalbeno.WCF.AuthenticationService.Contracts;
using Jalbeno.WCF.AuthenticationService.Contracts.DataContracts;
using Jalbeno.WCF.AuthenticationService.Contracts.ServiceContracts;

namespace Jalbeno.DataService;

public class AuthenticationService : IAuthenticationService
{
    private static readonly TimeSpan s_resetTokenLifetime = TimeSpan.FromHours(24);

    public JsonWebToken Authenticate(string userName, string password)
    {
        var user = DataStore.Instance.FindUser(userName);
        if (user == null || user.IsPublicUser || user.Password == null || user.Password != password)
        {
            throw Faults.Create("Benutzername oder Passwort ist falsch.");
        }
        return CallContext.CreateToken(user);
    }

    public bool IsPublicUserEnabled() => DataStore.Instance.PublicUserEnabled && PublicUser() != null;

    public JsonWebToken AuthenticatePublicUser()
    {
        var user = DataStore.Instance.PublicUserEnabled ? PublicUser() : null;
        if (user == null)
        {
            throw Faults.Create("Die Anmeldung als öffentlicher Benutzer ist nicht freigegeben.");
        }
        return CallContext.CreateToken(user);
    }

    // Only the signed-in user may change their own password, and only with the right old one.
    public bool ChangePassword(string userLogonName, string oldPassword, string newPassword)
    {
        var caller = CallContext.CurrentUser;
        var store = DataStore.Instance;
        lock (store.SyncRoot)
        {
            if (!string.Equals(caller.LogonName, userLogonName, StringComparison.OrdinalIgnoreCase)
                || caller.Password == null || caller.Password != oldPassword || string.IsNullOrEmpty(newPassword))
            {
                return false;
            }
            caller.Password = newPassword;
            return true;
        }
    }

    // Mail is not sent: the reset link is written to the console.
    public GeneratePasswordResetCodeAndSendMailResponse GeneratePasswordResetTokenAndSendMail(GeneratePasswordResetCodeAndSendMailRequest request)
    {
        var user = DataStore.Instance.FindUser(request?.UserName);
        if (user == null || user.IsPublicUser || user.Password == null)
        {
            return new GeneratePasswordResetCodeAndSendMailResponse { Success = false };
        }
        var token = Convert.ToHexString(RandomNumberGenerator.GetBytes(24));
        lock (DataStore.Instance.SyncRoot)
        {
            user.PasswordResetToken = token;
            user.PasswordResetExpires = DateTime.UtcNow.Add(s_resetTokenLifetime);
        }
        Console.WriteLine($"Password reset link for '{user.LogonName}' (not mailed by the stand-in): /Account/ResetPassword?hash={token}");
        return new GeneratePasswordResetCodeAndSendMailResponse { Success = true };
    }

    public SetPasswordByTokenResponse SetPasswordByToken(SetPasswordByTokenResponseRequest request)
    {
        if (string.IsNullOrEmpty(request?.Password))
        {
            return new SetPasswordByTokenResponse { Success = false, Message = "Das neue Passwort darf nicht leer sein." };
        }
        var store = DataStore.Instance;
        lock (store.SyncRoot)
        {
            var user = string.IsNullOrEmpty(request.Token)
                ? null
                : store.Users.FirstOrDefault(u => u.PasswordResetToken == request.Token && u.PasswordResetExpires > DateTime.UtcNow);
            if (user == null)
            {
                return new SetPasswordByTokenResponse { Success = false, Message = "Der Link zum Zurücksetzen des Passworts ist ungültig oder abgelaufen." };
            }
            user.Password = request.Password;
            user.PasswordResetToken = null;
            user.PasswordResetExpires = null;
            return new SetPasswordByTokenResponse { Success = true };
        }
    }

    private static StoredUser PublicUser()
    {
        var store = DataStore.Instance;
        lock (store.SyncRoot)
        {
            return store.Users.FirstOrDefault(u => u.IsPublicUser);
        }
    }
}
