/*
 * Holds the webcal options and loads them from an optional config file under the application's
 * base directory. Defaults are webcals enabled and both ports 80; each file value replaces its
 * default only when it parses, and a missing file leaves every default in place.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;

namespace Jalbeno.WebCore.Models.WebCalendar
{
   [XmlRoot]
   public class WebCalendarSettings
   {
      public const string SectionName = "WebCalendar";
      public bool WebcalsEnabled { get; set; } = true;
      public int WebcalPort { get; set; } = 80;
      public int WebcalForwardedPort { get; set; } = 80;

      public static WebCalendarSettings LoadSettingsFromConfigFile()
      {
         var settings = new WebCalendarSettings();
         var settingsFilePath = Path.Combine(Path.GetDirectoryName(AppDomain.CurrentDomain.BaseDirectory), "Config", "settings.webcalendar.config");
         if (File.Exists(settingsFilePath))
         {
            // Mapping the file as an exe configuration lets its appSettings be read through the
            // standard configuration API.
            var configFileMap = new ExeConfigurationFileMap()
            {
               ExeConfigFilename = settingsFilePath,
            };
            var configuration = System.Configuration.ConfigurationManager.OpenMappedExeConfiguration(configFileMap, ConfigurationUserLevel.None);
            var enabledSetting = configuration.AppSettings.Settings["WebcalsEnabled"];
            // A missing key gives a null value, which TryParse rejects, keeping the default.
            if (bool.TryParse(enabledSetting?.Value, out var enabled))
            {
               settings.WebcalsEnabled = enabled;
            }
            var portSetting = configuration.AppSettings.Settings["WebcalPort"];
            // Ports must parse as invariant-culture integers above zero; zero, negatives or text
            // keep the current value.
            if (int.TryParse(portSetting?.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var port) && port > 0)
            {
               settings.WebcalPort = port;
            }
            var forwardedPortSetting = configuration.AppSettings.Settings["WebcalForwardedPort"];
            if (int.TryParse(forwardedPortSetting?.Value, NumberStyles.Integer, CultureInfo.InvariantCulture, out var forwardedPort) && forwardedPort > 0)
            {
               settings.WebcalForwardedPort = forwardedPort;
            }
            else
            {
               // Without a valid forwarded port it follows WebcalPort, e.g. WebcalPort 8080 and no
               // WebcalForwardedPort gives 8080 for both.
               settings.WebcalForwardedPort = settings.WebcalPort;
            }
         }
         return settings;
      }
   }
}
