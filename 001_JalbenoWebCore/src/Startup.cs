/*
 * Sets up the web application's services and its request pipeline. ConfigureServices registers
 * cookie and JWT bearer authentication, a contact-based authorization policy, localization whose
 * culture comes from a lang route value, MVC with views, Swagger generation and several
 * application services. Configure then builds the pipeline in order: static files, routing,
 * request localization, Swagger or error handling by environment, authentication, authorization
 * and the endpoint routes. The route patterns and the culture provider share the lang route key,
 * which is checked by LanguageRouteConstraint.
 */
using Microsoft.AspNetCore.Authentication.JwtBearer;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Localization;
using Microsoft.AspNetCore.Localization.Routing;
using Microsoft.AspNetCore.Mvc;
using Microsoft.AspNetCore.Mvc.Infrastructure;
using Microsoft.AspNetCore.Mvc.Razor;
using Microsoft.AspNetCore.Routing;
using Microsoft.Extensions.Configuration;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.DependencyInjection.Extensions;
using Microsoft.Extensions.Hosting;
using Microsoft.Extensions.Options;
using Microsoft.IdentityModel.Tokens;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerUI;
using System;
using System.IdentityModel.Tokens.Jwt;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Claims;
using System.Threading.Tasks;
using Jalbeno.Framework.Authentication;
using Jalbeno.WebCore.Infrastructure;
using Jalbeno.WebCore.Infrastructure.Authentication;
using Jalbeno.WebCore.Infrastructure.Authorization;
using Jalbeno.WebCore.Infrastructure.Cookies;
using Jalbeno.WebCore.Infrastructure.DataService;
using Jalbeno.WebCore.Infrastructure.Globalization;
using Jalbeno.WebCore.Infrastructure.NavigationMenu;
using Jalbeno.WebCore.Infrastructure.Swagger;

namespace Jalbeno.WebCore
{
  public class Startup
  {
    public Startup(IConfiguration configuration)
    {
      this.Configuration = configuration;
    }

    public IConfiguration Configuration { get; }

    // This method gets called by the runtime. Use this method to add services to the container.
    public void ConfigureServices(IServiceCollection services)
    {
      // Scans the assembly that contains Startup for AutoMapper profiles.
      services.AddAutoMapper(typeof(Startup));

      services.AddAuthorization(options =>
      {
        // Endpoints that use the ContactRequired policy are checked by ContactRequirementHandler,
        // which is registered as a singleton at the end of this method.
        options.AddPolicy("ContactRequired", policy =>
        {
          policy.Requirements.Add(new ContactRequirement(true));
        });
      });

      // Cookies becomes the default scheme for authenticate and challenge, and the JWT bearer
      // scheme is registered next to it.
      services.AddAuthentication("Cookies")
        .AddCookie(c =>
        {
          // The events type is resolved from the request's services, which is why
          // CustomCookieAuthenticationEvents is registered as scoped below.
          c.EventsType = typeof(CustomCookieAuthenticationEvents);
          // MaxAge limits the browser cookie to 280 minutes, while ExpireTimeSpan gives the
          // authentication ticket inside it 280 days, so the browser discards the cookie after 280
          // minutes.
          c.Cookie.MaxAge = TimeSpan.FromMinutes(280);
          c.ExpireTimeSpan = TimeSpan.FromDays(280);
        })
        .AddJwtBearer(options =>
        {
          options.RequireHttpsMetadata = false;
          options.SaveToken = true;
          options.IncludeErrorDetails = true;
          // Token validation parameters come from the data service options, which validate
          // lifetime and issuer but not audience.
          var dataServiceOptions = new JalbenoDataServiceOptions(new JalbenoDataServiceOptionsConfiguration
          {
            ValidateLifetime = true,
            ValidateIssuer = true,
            ForwardUserCredentials = true,
            ValidateAudience = false
          });
          options.TokenValidationParameters = dataServiceOptions.TokenValidationParameters;
          options.Events = new JwtBearerEvents
          {
            OnAuthenticationFailed = context =>
            {
              // An expired token adds the response header Token-Expired: true, so a client can
              // tell expiry apart from other failures; the exact type comparison means subclasses
              // of the exception do not set it.
              if (context.Exception.GetType() == typeof(SecurityTokenExpiredException))
              {
                context.Response.Headers.Add("Token-Expired", "true");
              }
              return Task.CompletedTask;
            },
            OnChallenge = context => Task.CompletedTask,
            OnForbidden = context => Task.CompletedTask,
            OnMessageReceived = context => Task.CompletedTask,
            OnTokenValidated = context =>
            {
              // Copies claims from the validated JWT onto the principal's identity; both casts
              // require a ClaimsIdentity and a JwtSecurityToken.
              JalbenoDataServiceJwt.OnTokenValidatedAddClaims((ClaimsIdentity)context.Principal.Identity, (JwtSecurityToken)context.SecurityToken);
              return Task.CompletedTask;
            }
          };
        });

      services.AddScoped<CustomCookieAuthenticationEvents>();

      // Resources are looked up under the Resources folder, and with the suffix format views take
      // culture suffixes such as Index.de.cshtml.
      services.AddLocalization(o => o.ResourcesPath = "Resources");

      services.AddControllersWithViews()
        .AddViewLocalization(LanguageViewLocationExpanderFormat.Suffix)
        .AddDataAnnotationsLocalization()
        .AddJsonOptions(options =>
        {
          // A null naming policy keeps System.Text.Json property names as declared, so JSON uses
          // PascalCase instead of the default camel case.
          options.JsonSerializerOptions.PropertyNamingPolicy = null;
        });

      // The Swagger UI options are registered as a singleton so that Configure passes this same
      // instance to UseSwaggerUI; the endpoint path matches the v1 document defined below.
      var swaggerUIOptions = new SwaggerUIOptions { RoutePrefix = "swagger" };
      swaggerUIOptions.SwaggerEndpoint("/swagger/v1/swagger.json", "Jalbeno v4 Web Core API v1");
      services.AddSingleton(swaggerUIOptions);

      services.AddSwaggerGen(options =>
      {
        // FileContentResult is described as a binary string, so the schema shows a file instead of
        // the result object's properties.
        options.MapType<FileContentResult>(() => new OpenApiSchema() { Type = "string", Format = "binary" });
        options.SupportNonNullableReferenceTypes();
        options.DocumentFilter<IgnoreLocalizedRoutesDocumentFilter>();
        options.OperationFilter<AuthorizationOperationFilter>();
        options.SwaggerDoc("v1", new OpenApiInfo
        {
          Version = "v1",
          Title = "Jalbeno v4 Web Core API",
          Description = "",
          Contact = new OpenApiContact
          {
            Name = "jalbeno GmbH",
            Url = new Uri("https://jalbeno.example"),
            Email = "support@jalbeno.example"
          }
        });

        // The reference id bearer is also the name the definition is added under, so any operation
        // that references bearer resolves to this HTTP bearer scheme.
        var securityScheme = new OpenApiSecurityScheme
        {
          Name = "Authentication",
          Description = "Enter JWT Bearer token **_only_**",
          In = ParameterLocation.Header,
          Type = SecuritySchemeType.Http,
          Scheme = "Bearer",
          BearerFormat = "JWT",
          Reference = new OpenApiReference
          {
            Id = "bearer",
            Type = ReferenceType.SecurityScheme
          }
        };
        options.AddSecurityDefinition(securityScheme.Reference.Id, securityScheme);

        var xmlFile = Assembly.GetExecutingAssembly().GetName().Name + ".xml";
        options.IncludeXmlComments(Path.Combine(AppContext.BaseDirectory, xmlFile), false);
      });

      services.Configure<RouteOptions>(options =>
      {
        // Registers the lang constraint that the {lang:lang} segments in Configure's route
        // patterns use.
        options.ConstraintMap.Add("lang", typeof(LanguageRouteConstraint));
      });

      services.Configure<RequestLocalizationOptions>(o =>
      {
        // This delegate runs when the options are first resolved, which happens in Configure; the
        // defaults come from the Globalization section and the supported cultures from
        // Locale.SupportedCultures.
        var globalizationSettings = this.Configuration.GetSection("Globalization").Get<GlobalizationSettings>();
        var supportedCultures = Locale.SupportedCultures.Select(c => c.CultureInfo).ToList();
        o.DefaultRequestCulture = new RequestCulture(globalizationSettings.DefaultCulture, globalizationSettings.DefaultUICulture);
        o.SupportedCultures = supportedCultures;
        o.SupportedUICultures = supportedCultures;
        // Clearing the default providers leaves the lang route value as the only source of the
        // request culture, so query strings, cookies and Accept-Language headers are ignored and a
        // request without lang gets the default culture.
        var routeDataProvider = new RouteDataRequestCultureProvider { RouteDataStringKey = "lang", Options = o };
        o.RequestCultureProviders.Clear();
        o.RequestCultureProviders.Insert(0, routeDataProvider);
      });

      services.AddCookieManager(options =>
      {
        options.AllowEncryption = false;
        options.ThrowForPartialCookies = true;
        options.ChunkSize = 4050;
        options.DefaultExpireTimeInDays = 7;
      });

      services.AddScoped<IViewRenderService, ViewRenderService>();
      services.AddScoped<IServiceClientProvider, ServiceClientProvider>();
      // TryAdd keeps any registration that already exists, so these singletons are added only when
      // nothing else registered the service first.
      services.TryAddSingleton<IActionContextAccessor, ActionContextAccessor>();
      services.AddScoped<INavigationMenuService, NavigationMenuService>();
      services.TryAddSingleton<IActionResultExecutor<AttachmentDataStreamResult>, AttachmentDataStreamResultExecutor>();
      // The handler is a singleton, so one instance serves all requests.
      services.AddSingleton<IAuthorizationHandler, ContactRequirementHandler>();
    }

    // This method gets called by the runtime. Use this method to configure the HTTP request pipeline.
    public void Configure(IApplicationBuilder app, IWebHostEnvironment env)
    {
      // Static files are served before routing, so a request for an existing file skips
      // localization, authentication and the endpoints.
      app.UseStaticFiles();
      app.UseRouting();

      // Request localization must follow UseRouting because RouteDataRequestCultureProvider reads
      // lang from the matched route; the same options instance supplies the default culture for
      // the route defaults below.
      var locOptions = app.ApplicationServices.GetService<IOptions<RequestLocalizationOptions>>();
      if (locOptions != null)
      {
        app.UseRequestLocalization(locOptions.Value);
      }

      // Swagger JSON, the Swagger UI and the developer exception page are exposed only in
      // Development; elsewhere an unhandled exception re-executes the request at /Home/Error.
      if (env.IsDevelopment())
      {
        app.UseSwagger(options => { });
        app.UseSwaggerUI(app.ApplicationServices.GetRequiredService<SwaggerUIOptions>());
        app.UseDeveloperExceptionPage();
      }
      else
      {
        app.UseExceptionHandler("/Home/Error");
      }

      // Authentication has to run before authorization, and both sit between UseRouting and
      // UseEndpoints so that policies see the matched endpoint and the signed-in user.
      app.UseAuthentication();
      app.UseAuthorization();

      app.UseEndpoints(endpoints =>
      {
        // Conventional routes are tried in registration order, so the specific WebCalendar export
        // routes come before the general ones. For example, /de/WebCalendar/Export/5/cal.ics maps
        // to WebCalendar.Export with id 5 and name cal.ics, provided de passes the lang
        // constraint.
        endpoints.MapControllerRoute(
          name: "WebCalendarExportWithFileNameLocalized",
          pattern: "{lang:lang}/WebCalendar/Export/{id?}/{name?}",
          defaults: new { lang = locOptions.Value.DefaultRequestCulture.UICulture.Name, controller = "WebCalendar", action = "Export" });
        endpoints.MapControllerRoute(
          name: "WebCalendarExportWithFileNameNotLocalized",
          pattern: "WebCalendar/Export/{id?}/{name?}",
          defaults: new { controller = "WebCalendar", action = "Export" });
        endpoints.MapControllerRoute(
          name: "DefaultLocalized",
          pattern: "{lang:lang}/{controller=Home}/{action=Index}/{id?}",
          defaults: new { lang = locOptions.Value.DefaultRequestCulture.UICulture.Name });
        // Non-localized fallback with the usual Home/Index defaults; a request matched here has no
        // lang route value, so the default request culture applies.
        endpoints.MapControllerRoute(
          name: "default",
          pattern: "{controller=Home}/{action=Index}/{id?}");
      });
    }
  }
}
