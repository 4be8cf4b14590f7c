/*
 * Handles sign-in, sign-out, password change and password reset by sending credential checks to a
 * remote authentication service and keeping the result in a cookie. Both logon actions pass
 * through LogonUser, which gets a JSON web token, validates it into a ClaimsPrincipal, stores the
 * access token and its expiry in the authentication properties, and signs in with the cookie
 * scheme. Any failure on that path becomes a model error. The calling action then redisplays the
 * Logon view with the same ViewBag values the GET action sets. The password actions call the
 * service directly and end in either a redirect to a success page or a model error. Profile reads
 * only claims from the current principal.
 */
using System;
using System.Security.Claims;
using System.ServiceModel;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Authentication;
using Microsoft.AspNetCore.Authentication.Cookies;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Logging;
using Jalbeno.Framework.Annotations;
using Jalbeno.Framework.Authentication;
using Jalbeno.Framework.ServiceProxy;
using Jalbeno.WCF.AuthenticationService.Contracts;
using Jalbeno.WCF.AuthenticationService.Contracts.DataContracts;
using Jalbeno.WCF.AuthenticationService.Contracts.ServiceContracts;
using Jalbeno.WCF.Common.Contracts.DataContracts;
using Jalbeno.WCF.ContactService.Contracts.ServiceContracts;
using Jalbeno.WebCore.Infrastructure.Authorization;
using Jalbeno.WebCore.Infrastructure.DataService;
using Jalbeno.WebCore.Models.Account;
using Jalbeno.WebCore.Properties;
using IAuthenticationService = Jalbeno.WCF.AuthenticationService.Contracts.ServiceContracts.IAuthenticationService;

namespace Jalbeno.WebCore.Controllers
{
    /// <summary>
    /// Each action asks the provider for its own authentication service client, so no client is
    /// shared between requests or stored in a field.
    /// </summary>
    public class AccountController : Controller
    {
        private readonly IServiceClientProvider m_serviceClientProvider;
        private readonly ILogger<AccountController> m_logger;
        private readonly IWebHostEnvironment          m_webHostEnvironment;

        #region Constructors

        /// <summary>
        /// The service client provider is the only route to the authentication service, and its
        /// service options are also used to build the token validator in LogonUser.
        /// </summary>
        public AccountController(IServiceClientProvider serviceClientProvider, ILogger<AccountController> logger, IWebHostEnvironment webHostEnvironment)
        {
            m_serviceClientProvider = serviceClientProvider;
            m_logger = logger;
            m_webHostEnvironment = webHostEnvironment;
        }

        #endregion Constructors

        #region Actions

        //
        // GET: /Account/Logon
        public IActionResult Logon(string returnUrl = "")
        {
            var model = new LogOnModel();

            // An empty or missing return URL falls back to the Home/Index URL. The form therefore
            // always carries a concrete target back to the POST action.
            if (string.IsNullOrEmpty(returnUrl))
            {
                returnUrl = Url.Action("Index", "Home");
            }

            // Null is passed here instead of the user's authentication, which ChangePassword
            // passes. Logon runs before anyone is signed in.
            var authenticationServiceClient = m_serviceClientProvider.GetServiceClient<IAuthenticationService>(null);
            ViewBag.IsPublicUserEnabled = authenticationServiceClient.Return(c => c.IsPublicUserEnabled());
            ViewBag.Title = Resources.AccountController_Logon_Title;
            ViewBag.ReturnUrl = returnUrl;

            return View(model);
        }

        //
        // POST: /Account/Logon
        [HttpPost]
        [LocalizationRequired]
        public async Task<IActionResult> Logon(LogOnModel logOnModel, string returnUrl = "")
        {
            var authenticationServiceClient = m_serviceClientProvider.GetServiceClient<IAuthenticationService>(null);
            // model error ausgeben
            if (ModelState.IsValid)
            {
                // Passing false selects the named-user branch in LogonUser, so an empty user name
                // is rejected there before the service is called.
                var logonSucceeded = await LogonUser(authenticationServiceClient, logOnModel.UserName, logOnModel.Password, false);
                if (logonSucceeded)
                {
                    // IsLocalUrl accepts only application-relative paths. An absolute URL to
                    // another host falls through to the Home/Index redirect.
                    if (!string.IsNullOrEmpty(returnUrl) && Url.IsLocalUrl(returnUrl))
                    {
                        return Redirect(returnUrl);
                    }
                    return RedirectToAction("Index", "Home");
                }
            }

            // If we got this far, something failed, redisplay form
            ViewBag.IsPublicUserEnabled = authenticationServiceClient.Return(c => c.IsPublicUserEnabled());
            ViewBag.Title = Resources.AccountController_Logon_Title;
            ViewBag.ReturnUrl = returnUrl;
            return View(logOnModel);
        }

        /// <summary>
        /// Returns true only after the cookie sign-in has completed. On every false return it has
        /// already added a model error, so callers only need to redisplay the form.
        /// </summary>
        private async Task<bool> LogonUser(IServiceProxyWrapper<IAuthenticationService> authenticationServiceClient, string userName, string password, bool isPublicUser)
        {
            try
            {
                JsonWebToken jwt;

                if (isPublicUser)
                {
                    // The public-user switch is checked again on the server because the POST can
                    // arrive even when the view hid the public button.
                    var isEnabled = authenticationServiceClient.Return(s => s.IsPublicUserEnabled());

                    if (!isEnabled)
                    {
                        ModelState.AddModelError("", Resources.AccountController_LogonUser_PublicUserDisabled);
                        return false;
                    }

                    jwt = authenticationServiceClient.Return(s => s.AuthenticatePublicUser());
                }
                else
                {
                    // Only the user name is checked. An empty password is still passed to
                    // Authenticate, and the service decides whether to accept it.
                    if (string.IsNullOrEmpty(userName))
                    {
                        ModelState.AddModelError("", Resources.AccountController_LogonUser_UserNameRequired);
                        return false;
                    }
                    
                    jwt = authenticationServiceClient.Return(s => s.Authenticate(userName, password));
                }

                // The token is validated locally with the same service options the provider uses.
                // An invalid token makes ValidateToken throw, and the general catch turns that
                // into the generic logon-failed error. A null jwt ends the same way, through a
                // NullReferenceException on AccessToken.
                var tokenvalidator = new JalbenoDataServiceTokenValidator(m_serviceClientProvider.GetServiceOptions());

                ClaimsPrincipal jalbenoPrincipal = tokenvalidator.ValidateToken(jwt.AccessToken);

                var authProps = new AuthenticationProperties();
                // These named tokens are kept with the cookie ticket so later requests can read
                // the access token and its expiry. "expires_at" uses the default ToString format
                // of jwt.Expires.
                var tokens = new[]
                {
                    new AuthenticationToken {Name = "access_token", Value = jwt.AccessToken},
                    new AuthenticationToken {Name = "refresh_token", Value = "todo"},
                    new AuthenticationToken {Name = "expires_at", Value = jwt.Expires.ToString()},

                };
                authProps.StoreTokens(tokens);

                // Signing in with the cookie scheme writes the principal's claims and the stored
                // tokens into the authentication cookie, so it has to run after the tokens are
                // stored.
                await HttpContext.SignInAsync(
                    CookieAuthenticationDefaults.AuthenticationScheme,
                    jalbenoPrincipal,
                    authProps);

                return true;
            }
            catch (FaultException<ServiceException> ex)
            {
                // A service fault carries a ServiceException detail, and its message is shown to
                // the user as is. The ternary binds looser than ??, so a public logon logs
                // "<PublicUser>", a null user name logs "<NULL>", and otherwise the name itself is
                // logged.
                m_logger.LogError(ex, "Authentication of '{0}' failed.", isPublicUser ? "<PublicUser>" : userName ?? "<NULL>");
                ModelState.AddModelError("", ex.Detail.Message);
            }
            catch (Exception ex)
            {
                // Any other exception, including token validation failures, gets the generic
                // localized message so that internal error text is not shown.
                m_logger.LogError(ex, "Authentication of '{0}' failed.", isPublicUser ? "<PublicUser>" : userName ?? "<NULL>");
                ModelState.AddModelError("", Resources.AccountController_LogonUser_LogonFailed);
            }

            return false;
        }


        [HttpPost]
        [LocalizationRequired]
        public async Task<IActionResult> LogonPublicUser(string returnUrl = "")
        {
            var authenticationServiceClient = m_serviceClientProvider.GetServiceClient<IAuthenticationService>(null);
            // Empty strings are passed for name and password because the public branch of
            // LogonUser ignores them.
            var logonSucceeded = await LogonUser(authenticationServiceClient, string.Empty, string.Empty, true);
            // model error ausgeben
            if (logonSucceeded)
            {
                if (!string.IsNullOrEmpty(returnUrl) && Url.IsLocalUrl(returnUrl))
                {
                    return Redirect(returnUrl);
                }
                return RedirectToAction("Index", "Home");
            }

            // If we got this far, something failed, redisplay form
            ViewBag.IsPublicUserEnabled = authenticationServiceClient.Return(c => c.IsPublicUserEnabled());
            ViewBag.Title = Resources.AccountController_Logon_Title;
            ViewBag.ReturnUrl = returnUrl;
            // The view is named explicitly because this action's own name has no matching view. A
            // fresh model is used since no credentials were posted.
            return View("Logon", new LogOnModel());
        }

        //
        // GET: /Account/Logout
        public async Task<IActionResult> Logout(string returnUrl = "")
        {
            // The cookie is removed first. The return URL then gets the same local-only check as
            // in Logon.
            await HttpContext.SignOutAsync(CookieAuthenticationDefaults.AuthenticationScheme);
            if (!string.IsNullOrEmpty(returnUrl) && Url.IsLocalUrl(returnUrl))
            {
                return Redirect(returnUrl);
            }
            return RedirectToAction("Index", "Home");
        }


        //
        // GET: /Account/ChangePassword
        [AuthorizeJalbeno]
        public ActionResult ChangePassword()
        {
            ViewBag.Title = Resources.AccountController_ChangePassword_Title;
            return View();
        }

        //
        // POST: /Account/ChangePassword
        [AuthorizeJalbeno]
        [HttpPost]
        public ActionResult ChangePassword(ChangePasswordModel model)
        {
            if (ModelState.IsValid)
            {
                bool success;
                try
                {
                    // This call uses the signed-in user's authentication, and the logon name comes
                    // from the user's claims rather than from the form. A user can therefore
                    // change only their own password.
                    var authenticationClient = m_serviceClientProvider.GetServiceClient<IAuthenticationService>(User.GetAuthentication());
                    success = authenticationClient.Return(c => c.ChangePassword(User.GetUserLogonName(), model.OldPassword, model.NewPassword));
                }
                catch (Exception ex)
                {
                    // Exceptions are folded into success = false, so every failure shows the same
                    // localized message and the exception details appear only in the log.
                    m_logger.LogError(ex, "Change password failed.");
                    success = false;
                }

                if (success)
                {
                    return RedirectToAction("ChangePasswordSuccess");
                }
                ModelState.AddModelError("", Resources.AccountController_ChangePasswordFailed);
            }

            ViewBag.Title = Resources.AccountController_ChangePassword_Title;

            // If we got this far, something failed, redisplay form
            return View(model);
        }

        //
        // GET: /Account/ChangePasswordSuccess
        public ActionResult ChangePasswordSuccess()
        {
            ViewBag.Title = Resources.AccountController_ChangePasswordSuccess_Title;
            return View();
        }

        //
        // POST: /Account/GeneratePasswordResetToken
        [HttpPost]
        public ActionResult GeneratePasswordResetToken(GeneratePasswordResetTokenModel model)
        {
            if (ModelState.IsValid)
            { 
                // A name containing a backslash is logged and the form is redisplayed without
                // calling the service. Unlike the other failures, no model error is added here.
                if (model.UserName.Contains("\\"))
                {
                    m_logger.LogError("Das Passwort von Benutzer mit Windows-Anmeldung kann hier nicht zurück gesetzt werden.");
                    return View(model);
                }

                try
                {
                    var authenticationClient = m_serviceClientProvider.GetServiceClient<IAuthenticationService>(null);
                    // Only the Success flag of the response is used. If the service returns false,
                    // the generic localized message is shown.
                    var success = authenticationClient.Return(c => c.GeneratePasswordResetTokenAndSendMail(new GeneratePasswordResetCodeAndSendMailRequest {UserName = model.UserName})).Success;
                    if (success)
                    {
                        return RedirectToAction("GeneratePasswordResetTokenSuccess");
                    }
                    ModelState.AddModelError("", Resources.AccountController_GeneratePasswordResetTokenFailed);
                }
                catch (Exception ex)
                {
                    m_logger.LogError(ex, "Change GeneratePasswordResetToken failed.");
                    // Unlike ChangePassword, this shows the raw exception message to the user.
                    ModelState.AddModelError("", ex.Message);
                }

            }
            return View(model);
        }

        //
        // GET: /Account/GeneratePasswordResetTokenSuccess
        public ActionResult GeneratePasswordResetTokenSuccess()
        {
            ViewBag.Title = Resources.GeneratePasswordResetTokenSuccessFirstParagraph;
            return View();
        }

        //
        // GET: /Account/GeneratePasswordResetToken
        public ActionResult GeneratePasswordResetToken()
        {
            ViewBag.Title = "Passwort Reset";
            return View();
        }

        //
        // GET: /Account/ResetPassword
        public IActionResult ResetPassword(string hash)
        {
            ViewBag.Title = "Passwort Reset";
            // The hash from the reset link travels in the model, so the form can post it back
            // together with the new password.
            return View("ResetPassword", new ResetPasswordModel { Hash= hash});
        }

        //
        // POST: /Account/ResetPassword
        [HttpPost]
        public IActionResult ResetPassword(ResetPasswordModel model)
        {
            if (ModelState.IsValid)
            {
                SetPasswordByTokenResponse result;
                try
                {

                    var authenticationClient = m_serviceClientProvider.GetServiceClient<IAuthenticationService>(null);
                    // The posted hash is sent as the reset token. The service decides whether it
                    // is valid and still unused.
                    result = authenticationClient.Return(c => c.SetPasswordByToken(new SetPasswordByTokenResponseRequest {Token = model.Hash, Password = model.NewPassword}));
                    
                }
                catch (Exception ex)
                {
                    m_logger.LogError(ex, "Change GeneratePasswordResetToken failed.");
                    // A synthetic failed response is built so that the code below handles
                    // exceptions and service refusals the same way, showing the message either
                    // way.
                    result = new SetPasswordByTokenResponse {Success = false, Message = ex.Message};
                }

                if (result.Success)
                {
                    // A successful reset reuses the ChangePasswordSuccess page.
                    return RedirectToAction("ChangePasswordSuccess");
                }
                ModelState.AddModelError("", result.Message);
            }

            ViewBag.Title = "Passwort Reset";
            
            // If we got this far, something failed, redisplay form
            return View(model);
        }

        [AuthorizeJalbeno]
        public ActionResult Profile()
        {
            var principal = HttpContext.User;

            var personId = principal.GetPersonId();
            // A person id claim points the image at the Persons ProfilePicture action. Without
            // that claim, the bundled default image is used.
            var imagePath = personId != null
                ? Url.Action("ProfilePicture", "Persons", new {personId = personId.Value})
                : Url.Content("~/images/person_256x256.png");

            var userProfile = new UserProfile
            {
                UserName = principal.Identity.Name,
                UserLogonName = principal.GetUserLogonName(),
                FirstName = principal.GetFirstName(),
                LastName = principal.GetLastName(),
                UserImagePath = imagePath
            };

            ViewBag.Title = Resources.AccountController_Profile_Title;

            return View(userProfile);
        }

        /// <summary>
        /// The return URL is only passed on to the view and is not checked here.
        /// </summary>
        public IActionResult AccessDenied(string returnUrl = "")
        {
            ViewBag.Title = Resources.AccountController_AccessDenied_Title;
            ViewBag.ReturnUrl = returnUrl;

            return View();
        }

        #endregion
    }
}
